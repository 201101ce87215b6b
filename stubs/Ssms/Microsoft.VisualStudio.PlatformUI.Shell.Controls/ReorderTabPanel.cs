// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.Controls.ReorderTabPanel (Microsoft.VisualStudio.Shell.ViewManager.dll): only the members the program calls.

namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class ReorderTabPanel : System.Windows.Controls.Panel
    {
    }
}
