// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.Controls.DockTarget (Microsoft.VisualStudio.Shell.ViewManager.dll):
// a docking target in the WPF layout that holds one child (the tab strip). (The real one is a WPF Border; here a
// dependency object, so that the add-in's types holding one still load where WPF's presentation assemblies do not.)
namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class DockTarget : System.Windows.DependencyObject
    {
        public object Child { get; set; }
    }
}
