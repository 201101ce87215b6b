// Stands in for Visual Studio's Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame
// (Microsoft.VisualStudio.Platform.WindowManagement.dll): a document frame, its view and its caption override.
using Microsoft.VisualStudio.PlatformUI.Shell;

namespace Microsoft.VisualStudio.Platform.WindowManagement
{
    public class WindowFrame
    {
        public View FrameView { get; set; }

        public string OverrideCaption { get; set; }
    }
}
