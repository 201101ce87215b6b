// Stands in for Visual Studio's Microsoft.VisualStudio.Platform.WindowManagement.DTE.WindowBase
// (Microsoft.VisualStudio.Platform.WindowManagement.dll): the DTE window class of a shell window frame.
namespace Microsoft.VisualStudio.Platform.WindowManagement.DTE
{
    public class WindowBase
    {
        public WindowFrame Frame { get; set; }
    }
}
