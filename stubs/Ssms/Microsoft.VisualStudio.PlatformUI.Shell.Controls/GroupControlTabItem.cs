// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem (Microsoft.VisualStudio.Shell.ViewManager.dll):
// a document tab in the WPF tab strip; its data context is the tab's view. (The real one is a WPF TabItem; here a
// dependency object, so that the add-in's types holding one still load where WPF's presentation assemblies do not.)
namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class GroupControlTabItem : System.Windows.DependencyObject
    {
        public object DataContext { get; set; }
    }
}
