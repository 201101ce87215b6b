// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.View (Microsoft.VisualStudio.Shell.ViewManager.dll): a
// document tab: its title, content and the group of tabs it is in.
namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class View : ViewElement
    {
        public object Title { get; set; }

        public object Content { get; set; }
    }
}
