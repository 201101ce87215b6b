// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.ViewElement (the VS view manager's layout element).
namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class ViewElement
    {
        public ViewGroup Parent { get; internal set; }
    }
}
