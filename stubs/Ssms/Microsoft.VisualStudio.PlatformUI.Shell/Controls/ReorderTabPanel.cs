// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.Controls.ReorderTabPanel (the WPF panel holding document tabs).
namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class ReorderTabPanel : System.Windows.Controls.StackPanel
    {
    }
}
