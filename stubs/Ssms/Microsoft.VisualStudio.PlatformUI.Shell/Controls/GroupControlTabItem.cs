// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem (a WPF document tab).
namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class GroupControlTabItem : System.Windows.Controls.TabItem
    {
    }
}
