// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.Editors.IScriptFactory: opens query windows.
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public interface IScriptFactory
    {
        OpenFileModeEnum OpenFileMode { get; set; }

        CurrentlyActiveWndConnectionInfo CurrentlyActiveWndConnectionInfo { get; }

        void CreateNewScript(string fileName, UIConnectionInfo connection, object options);

        object CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo connection, object options);
    }
}
