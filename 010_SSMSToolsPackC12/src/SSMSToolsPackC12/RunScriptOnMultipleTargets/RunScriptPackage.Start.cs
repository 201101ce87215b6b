using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The start of "Run Script On Multiple Targets" (its Tools command) and the command: the window for the server
/// of the active query window.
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
        MultiTargetScriptForm form = new MultiTargetScriptForm(new Server(connection.ServerName));
        form.Show(C12Link.MainWindow);
        return true;
    }
}
