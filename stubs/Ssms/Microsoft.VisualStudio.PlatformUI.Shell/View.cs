// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.View: one tab of the document well (title object and content).
namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class View : ViewElement
    {
        public object Title { get; set; }

        public object Content { get; set; }
    }
}
