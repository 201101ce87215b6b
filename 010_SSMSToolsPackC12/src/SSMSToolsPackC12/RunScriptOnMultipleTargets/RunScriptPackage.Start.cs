using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The start of "Run Script On Multiple Targets" (its Tools command) and the command: the window for the server
/// of the active query window picks the databases; the query window's script (or its selection), once for each
/// database, goes into a new query window (one window a database when the window asks so).
/// </summary>
public partial class RunScriptPackage
{
    protected internal override void Start()
    {
        Initialize();
    }

    private bool ActivateRunScriptOnMultipleTargetsWindow()
    {
        UIConnectionInfo connection = Host.Editor.ConnectionInfo;
        if (connection == null)
        {
            MessageBox.Show(C12Link.MainWindow, "Open a query window connected to the server first.", "Run Script On Multiple Targets", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        EnvDTE.TextDocument document = C12Link.GetTextDocument(Host.Dte.ActiveWindow);
        string script = document == null ? "" : document.Selection.IsEmpty
            ? document.StartPoint.CreateEditPoint().GetText(document.EndPoint)
            : document.Selection.Text;
        using (MultiTargetScriptForm form = new MultiTargetScriptForm(new Server(connection.ServerName)))
        {
            if (form.ShowDialog(C12Link.MainWindow) != DialogResult.OK)
            {
                return false;
            }
            string all = "";
            foreach (ConnectionTarget target in form.GetCheckedDatabases())
            {
                if (form.IsAllSelected())
                {
                    PutIntoNewWindow(target.BuildSummary(script, true));
                }
                else
                {
                    all += target.BuildSummary(script, true);
                }
            }
            if (all != "")
            {
                PutIntoNewWindow(all);
            }
        }
        return true;
    }

    private void PutIntoNewWindow(string text)
    {
        EnvDTE.TextDocument document = C12Link.GetTextDocument(Host.Windows.m());
        if (document != null)
        {
            document.StartPoint.CreateEditPoint().Insert(text);
        }
    }
}
