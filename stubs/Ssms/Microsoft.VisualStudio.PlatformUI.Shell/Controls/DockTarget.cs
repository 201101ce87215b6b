// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.Controls.DockTarget (a WPF decorator around a tab panel). (The real
// one is a WPF Border; here a dependency object with its one child, so that the add-in's types holding one, such as a
// compiler-made delegate field over it, still load where WPF's presentation assemblies do not.)
namespace Microsoft.VisualStudio.PlatformUI.Shell.Controls
{
    public class DockTarget : System.Windows.DependencyObject
    {
        public object Child { get; set; }
    }
}
