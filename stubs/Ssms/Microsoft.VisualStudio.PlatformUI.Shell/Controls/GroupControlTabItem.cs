// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem (a document tab of the VS shell):
// a WPF element whose data context is its view.
namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class GroupControlTabItem : System.Windows.DependencyObject
    {
        public object DataContext { get; set; }
    }
}
