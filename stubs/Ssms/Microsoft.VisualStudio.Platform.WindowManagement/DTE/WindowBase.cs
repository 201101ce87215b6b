// Stands in for Microsoft.VisualStudio.Platform.WindowManagement.DTE.WindowBase: the shell's own EnvDTE.Window class.
namespace Microsoft.VisualStudio.Platform.WindowManagement.DTE
{
    public class WindowBase
    {
    }
}
