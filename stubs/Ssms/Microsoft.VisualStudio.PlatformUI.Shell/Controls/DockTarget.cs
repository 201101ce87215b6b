// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.Controls.DockTarget (a WPF decorator around a tab panel).
namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class DockTarget : System.Windows.Controls.Border
    {
    }
}
