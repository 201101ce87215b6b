// Stands in for Microsoft.VisualStudio.Platform.WindowManagement.WindowFrame (the VS shell's window frame behind an
// IVsWindowFrame): its view in the tab well and the caption that overrides the document's own.
using Microsoft.VisualStudio.PlatformUI.Shell;

namespace Microsoft.VisualStudio.Platform.WindowManagement
{
    public class WindowFrame
    {
        public WindowFrame(View frameView)
        {
            FrameView = frameView;
        }

        public View FrameView { get; }

        public string OverrideCaption
        {
            get
            {
                return (FrameView.Title as WindowFrameTitle)?.Title;
            }
            set
            {
                if (FrameView.Title is WindowFrameTitle title)
                {
                    title.Title = value;
                }
            }
        }
    }
}
