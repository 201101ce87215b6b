// Stand-in: SSMS's script factory (IScriptFactory, reached through ServiceCache.ScriptFactory): opens query
// windows on a connection and tells the active query window's connection.
using System.Data;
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

        public CurrentlyActiveWndConnectionInfo CurrentlyActiveWndConnectionInfo
        {
            get
            {
                UIConnectionInfo connection = (dte.ActiveWindowHost?.Object as SqlScriptEditorControl)?.ConnectionInfo;
                return connection == null ? null : new CurrentlyActiveWndConnectionInfo(connection);
            }
        }

        public void CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo connection, IDbConnection dbConnection)
        {
            HostWindow window = dte.OpenQueryWindow("SQLQuery" + (dte.WindowList.Count + 1) + ".sql", "");
            ((SqlScriptEditorControl)window.Object).ConnectionInfo = connection;
        }
    }
}
