// Stands in for Visual Studio's Microsoft.VisualStudio.PlatformUI.Shell.Controls.DockTarget
// (Microsoft.VisualStudio.Shell.ViewManager.dll, WPF): a docking border.
using System.Windows.Controls;

namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class DockTarget : Border
    {
    }
}
