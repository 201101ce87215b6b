// Stands in for Microsoft.VisualStudio.Platform.WindowManagement.DTE.WindowBase (Microsoft.VisualStudio.Platform.WindowManagement.dll): only the members the program calls.

namespace Microsoft.VisualStudio.Platform.WindowManagement.DTE
{
    public class WindowBase
    {
    }
}
