// Stand-in: SSMS's script factory (ServiceCache.ScriptFactory): opens query windows, from a file or blank, with a
// connection, and tells the connection of the active one.
using System.IO;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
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
                UIConnectionInfo info = dte.ActiveWindowHost?.Server == null ? null : HostDte.Connection(dte.ActiveWindowHost);
                return info == null ? null : new CurrentlyActiveWndConnectionInfo(info);
            }
        }

        public void CreateNewScript(string fileName, UIConnectionInfo connection, object options)
        {
            Open(fileName, File.Exists(fileName) ? File.ReadAllText(fileName) : "", connection);
        }

        public object CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo connection, object options)
        {
            return Open("SQLQuery" + (dte.WindowList.Count + 1) + ".sql", "", connection);
        }

        private HostWindow Open(string name, string text, UIConnectionInfo connection)
        {
            HostWindow window = new HostWindow(dte, Path.GetFileName(name), new HostDocument(name, text)); // captioned with the file's name
            if (connection != null)
            {
                window.Server = connection.ServerName;
                window.Database = UIConnectionInfoUtil.GetDatabaseName(connection);
            }
            return dte.OpenWindow(window);
        }
    }
}
