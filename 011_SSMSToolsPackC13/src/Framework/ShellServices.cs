using System;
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
        public Control CurrentControl => QueryWindow.Active;

        public object CurrentFrame => FrameOf(Dte.ActiveWindow);

        /// <summary>The shell's frame of a document window, asked of the shell's open documents by the document's path.</summary>
        public WindowFrame FrameOf(Window window)
        {
            if (window?.Document == null)
            {
                return null;
            }
            IVsUIShellOpenDocument openDocuments = ((System.IServiceProvider)Dte).GetService(typeof(SVsUIShellOpenDocument)) as IVsUIShellOpenDocument;
            Guid view = Guid.Empty;
            openDocuments.IsDocumentOpen(null, 0, System.IO.Path.Combine(window.Document.Path, window.Document.Name), ref view, 0, out IVsUIHierarchy hierarchy, null, out IVsWindowFrame frame, out int open);
            return frame as WindowFrame;
        }

        public IVsWindowFrame GetFrame(Window window)
        {
            return FrameOf(window);
        }

        public UIConnectionInfo GetConnectionInfo(IVsWindowFrame frame)
        {
            frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out object view);
            return (view as Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl)?.Connection;
        }
    }
}
