// Stand-in: SSMS's script factory (ServiceCache.ScriptFactory, IScriptFactory): it opens query windows with a
// connection and tells the active query window's connection.
using System.IO;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.Shell.Interop;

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
                UIConnectionInfo connection = dte.ActiveWindowHost == null ? null : Editor(dte.ActiveWindowHost)?.Connection;
                return connection == null ? null : new CurrentlyActiveWndConnectionInfo(connection);
            }
        }

        public void CreateNewScript(string fileName, UIConnectionInfo connection, object options)
        {
            Open(Path.GetFileName(fileName), File.Exists(fileName) ? File.ReadAllText(fileName) : "", connection);
        }

        public object CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo connection, object options)
        {
            return Open("SQLQuery" + (dte.WindowList.FindAll(w => w.DocumentHost != null).Count + 1) + ".sql", "", connection);
        }

        private SqlScriptEditorControl Open(string caption, string text, UIConnectionInfo connection)
        {
            SqlScriptEditorControl editor = Editor(dte.OpenQueryWindow(caption, text));
            if (connection != null)
            {
                editor.Connection = connection;
            }
            return editor;
        }

        private static SqlScriptEditorControl Editor(HostWindow window)
        {
            window.Frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out object view);
            return view as SqlScriptEditorControl;
        }
    }
}
