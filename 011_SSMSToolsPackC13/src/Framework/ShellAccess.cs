using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>The VS shell as the features see it (<c>Host.Shell</c>): the active editor control, documents and frames.</summary>
internal sealed class ShellAccess
{
    private readonly DTE2 dte;

    public ShellAccess(DTE2 dte)
    {
        this.dte = dte;
    }

    public Control ActiveControl => QueryWindow.Active;

    /// <summary>The document whose editor shows the text view (the active document: SSMS has one view per query window).</summary>
    public Document GetDocument(IVsTextView textView)
    {
        return dte.ActiveDocument;
    }

    public Control GetDocumentControl(Document document)
    {
        return QueryWindow.Of(document?.ActiveWindow);
    }

    /// <summary>The code window of a document (its query window), null for other documents.</summary>
    public object GetCodeWindow(Document document)
    {
        return QueryWindow.Of(document?.ActiveWindow);
    }

    public object GetWindowFrame(Window window)
    {
        return ShellServices.Editor.FrameOf(window);
    }

    internal Window FindWindow(string caption)
    {
        return dte.Windows.OfType<Window>().FirstOrDefault(w => w.Caption == caption);
    }
}
