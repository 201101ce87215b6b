// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.ViewManager: the shell's tabs; its active view.
namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class ViewManager
    {
        public static ViewManager Instance { get; } = new ViewManager();

        public View ActiveView { get; set; }
    }
}
