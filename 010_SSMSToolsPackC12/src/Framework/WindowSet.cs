using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The document windows as the packs reach them: a window's frame and editor control, the document of a text
/// view, and a new query window.
/// </summary>
public class WindowSet
{
    private readonly C12Host host;

    public WindowSet(C12Host host)
    {
        this.host = host;
    }

    /// <summary>The frame of a window.</summary>
    public object d(Window window)
    {
        SqlScriptEditorControl editor = EditorSet.EditorOf(window);
        return editor == null ? null : editor.Frame;
    }

    /// <summary>The active window's editor control.</summary>
    public Control j
    {
        get { return host.Editor.ActiveEditor; }
    }

    /// <summary>The document shown in a text view.</summary>
    public Document n(IVsTextView view)
    {
        foreach (Window window in host.Dte.Windows)
        {
            SqlScriptEditorControl editor = EditorSet.EditorOf(window);
            if (editor != null && editor.TextView == view)
            {
                return window.Document;
            }
        }
        return null;
    }

    /// <summary>The editor control of a document's window.</summary>
    public Control o(Document document)
    {
        return document == null ? null : EditorSet.EditorOf(document.ActiveWindow);
    }

    /// <summary>The frame of a document's window.</summary>
    public object p(Document document)
    {
        return document == null ? null : d(document.ActiveWindow);
    }

    /// <summary>Opens a new query window (connected as the active one) and returns it.</summary>
    public Window m()
    {
        host.Dte.ExecuteCommand("File.NewQuery", "");
        return host.Dte.ActiveWindow;
    }
}
