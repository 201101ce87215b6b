// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.Controls.DockTarget (Microsoft.VisualStudio.Shell.ViewManager.dll): only the members the program calls.

namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class DockTarget : System.Windows.Controls.Border
    {
    }
}
