// Stand-in for SSMS's Object Explorer IWinformsMenuHandler: a menu item that gives WinForms menu items.
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface IWinformsMenuHandler
    {
        ToolStripItem[] GetMenuItems();
    }
}
