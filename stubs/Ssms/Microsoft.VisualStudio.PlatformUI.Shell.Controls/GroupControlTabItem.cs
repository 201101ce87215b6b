// Stands in for Visual Studio's Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem
// (Microsoft.VisualStudio.Shell.ViewManager.dll, WPF): one document tab; its DataContext is its view.
using System.Windows.Controls;

namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class GroupControlTabItem : TabItem
    {
    }
}
