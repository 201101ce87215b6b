// Stand-in: SSMS's script factory (IScriptFactory, reached through ServiceCache.ScriptFactory): opens query
// windows on a connection and tells the active query window's connection.
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

namespace Ssms.StandIn
{
    public class HostScriptFactory : IScriptFactory
    {
        private readonly HostDte dte;

        public HostScriptFactory(HostDte dte)
        {
            this.dte = dte;
        }

        public OpenFileModeEnum OpenFileMode { get; set; }

        public CurrentlyActiveWndConnectionInfo CurrentlyActiveWndConnectionInfo
        {
            get
            {
                UIConnectionInfo connection = (dte.ActiveWindowHost?.Object as SqlScriptEditorControl)?.Connection;
                return connection == null ? null : new CurrentlyActiveWndConnectionInfo(connection);
            }
        }

        public void CreateNewScript(string fileName, UIConnectionInfo connection, object options)
        {
            HostWindow window = dte.OpenQueryWindow(System.IO.Path.GetFileName(fileName), System.IO.File.Exists(fileName) ? System.IO.File.ReadAllText(fileName) : "");
            ((SqlScriptEditorControl)window.Object).Connection = connection;
        }

        public object CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo connection, object options)
        {
            HostWindow window = dte.OpenQueryWindow("SQLQuery" + (dte.WindowList.Count + 1) + ".sql", "");
            ((SqlScriptEditorControl)window.Object).Connection = connection;
            return window.Object;
        }
    }
}
