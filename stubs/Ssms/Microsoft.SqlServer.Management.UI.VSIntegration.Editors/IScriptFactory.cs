// Stands in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.Editors.IScriptFactory
// (SqlWorkbench.Interfaces.dll): opens query windows and tells the active window's connection.
using System.Data;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public interface IScriptFactory
    {
        CurrentlyActiveWndConnectionInfo CurrentlyActiveWndConnectionInfo { get; }

        void CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo connection, IDbConnection dbConnection);
    }
}
