// Stand-in for Visual Studio's Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame: a document or tool
// window frame; its properties (the document view, ...) by VSFPROPID.
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Platform.WindowManagement
{
    public class WindowFrame : IVsWindowFrame
    {
        /// <summary>The editor control the frame shows (its document view).</summary>
        public object Editor => GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out object view) == 0 ? view : null;

        private readonly Dictionary<int, object> properties = new Dictionary<int, object>();

        /// <summary>The frame's view in the document well (its tab: title and content).</summary>
        public Microsoft.VisualStudio.PlatformUI.Shell.View FrameView { get; set; }

        /// <summary>The caption shown instead of the document's own (the tab's title).</summary>
        public string OverrideCaption
        {
            get
            {
                return (FrameView?.Title as WindowFrameTitle)?.Title;
            }
            set
            {
                if (FrameView?.Title is WindowFrameTitle title)
                {
                    title.Title = value;
                }
            }
        }

        public int GetProperty(int propid, out object pvar)
        {
            return properties.TryGetValue(propid, out pvar) ? 0 : -2147467259;
        }

        public int SetProperty(int propid, object var)
        {
            properties[propid] = var;
            return 0;
        }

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

        public int GetGuidProperty(int propid, out Guid pguid)
        {
            pguid = Guid.Empty;
            return 0;
        }

        public int SetGuidProperty(int propid, ref Guid rguid) => 0;

        public int QueryViewInterface(ref Guid riid, out IntPtr ppv)
        {
            ppv = IntPtr.Zero;
            return -2147467262;
        }

        public int IsOnScreen(out int pfOnScreen)
        {
            pfOnScreen = 1;
            return 0;
        }
    }
}
