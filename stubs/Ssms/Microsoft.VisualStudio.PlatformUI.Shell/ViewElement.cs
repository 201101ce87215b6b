// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.ViewElement (Microsoft.VisualStudio.Shell.ViewManager.dll):
// an element of the shell's layout, in a group.
namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class ViewElement
    {
        public ViewGroup Parent { get; set; }
    }
}
