// Stands in for Visual Studio's Microsoft.VisualStudio.PlatformUI.Shell.View
// (Microsoft.VisualStudio.Shell.ViewManager.dll): a document view and its content.
namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class View : ViewElement
    {
        public object Content { get; set; }
    }
}
