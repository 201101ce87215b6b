// Stands in for Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame
// (Microsoft.VisualStudio.Platform.WindowManagement.dll): a document's frame, its tab view and title.
using System;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Platform.WindowManagement
{
    public class WindowFrame : IVsWindowFrame
    {
        public WindowFrame()
        {
            FrameView = new View();
            Title = new WindowFrameTitle();
        }

        /// <summary>The editor control the frame shows.</summary>
        public object Editor { get; set; }

        public View FrameView { get; private set; }

        public WindowFrameTitle Title { get; private set; }

        public int Show() => 0;
        public int Hide() => 0;
        public int IsVisible() => 0;
        public int ShowNoActivate() => 0;
        public int CloseFrame(uint grfSaveOptions) => 0;
        public int SetFramePos(VSSETFRAMEPOS dwSFP, ref Guid rguidRelativeTo, int x, int y, int cx, int cy) => 0;
        public int GetFramePos(VSSETFRAMEPOS[] pdwSFP, out Guid pguidRelativeTo, out int px, out int py, out int pcx, out int pcy)
        {
            pguidRelativeTo = Guid.Empty;
            px = py = pcx = pcy = 0;
            return 0;
        }
        public int GetProperty(int propid, out object pvar)
        {
            pvar = null;
            return 0;
        }
        public int SetProperty(int propid, object var) => 0;
        public int GetGuidProperty(int propid, out Guid pguid)
        {
            pguid = Guid.Empty;
            return 0;
        }
        public int SetGuidProperty(int propid, ref Guid rguid) => 0;
        public int QueryViewInterface(ref Guid riid, out IntPtr ppv)
        {
            ppv = IntPtr.Zero;
            return unchecked((int)0x80004002);
        }
        public int IsOnScreen(out int pfOnScreen)
        {
            pfOnScreen = 1;
            return 0;
        }
    }
}
