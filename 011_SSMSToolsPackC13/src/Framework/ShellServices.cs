using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.Platform.WindowManagement;
using View = Microsoft.VisualStudio.PlatformUI.Shell.View;
using Microsoft.VisualStudio.Shell.Interop;

/// <summary>Static access to the shell for the tab tools: the DTE, the editor's control and the frame of a window.</summary>
internal static class ShellServices
{
    public static ShellServices.HostAccess Host { get; } = new HostAccess();

    public static DTE2 Dte => C13Host.Current.DTE2;

    public static EditorAccess Editor { get; } = new EditorAccess();

    internal sealed class HostAccess
    {
        public DTE2 DTE => C13Host.Current.DTE2;
    }

    internal sealed class EditorAccess
    {
        private readonly Dictionary<Window, WindowFrame> frames = new Dictionary<Window, WindowFrame>();

        public Control CurrentControl => QueryWindow.Active;

        public object CurrentFrame => FrameOf(Dte.ActiveWindow);

        /// <summary>The shell's frame of a window, its view in the active tab group (made on first use).</summary>
        public WindowFrame FrameOf(Window window)
        {
            if (window == null)
            {
                return null;
            }
            if (!frames.TryGetValue(window, out WindowFrame frame))
            {
                View view = new View { Title = new WindowFrameTitle(window.Caption), Content = QueryWindow.Of(window) };
                frame = new WindowFrame { FrameView = view };
                frames[window] = frame;
            }
            return frame;
        }

        public IVsWindowFrame GetFrame(Window window)
        {
            return FrameOf(window) as IVsWindowFrame;
        }

        public UIConnectionInfo GetConnectionInfo(IVsWindowFrame frame)
        {
            foreach (KeyValuePair<Window, WindowFrame> pair in frames)
            {
                if (ReferenceEquals(pair.Value, frame))
                {
                    return QueryWindow.Of(pair.Key)?.Connection;
                }
            }
            return null;
        }
    }
}
