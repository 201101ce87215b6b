// Stands in for Visual Studio's Microsoft.VisualStudio.PlatformUI.Shell.Controls.ReorderTabPanel
// (Microsoft.VisualStudio.Shell.ViewManager.dll, WPF): the panel of a tab group's tabs.
using System.Windows.Controls;

namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class ReorderTabPanel : StackPanel
    {
    }
}
