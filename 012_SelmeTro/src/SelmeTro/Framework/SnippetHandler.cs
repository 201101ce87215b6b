using EnvDTE80;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlSnippet;

/// <summary>
/// Whether a snippet can be added from the query view: snippets are enabled and a text document is open (for a
/// SQL snippet, a SQL document).
/// </summary>
public sealed class SnippetHandler
{
    private readonly DTE2 dte;

    public SnippetHandler(DTE2 dte)
    {
        this.dte = dte;
    }

    public bool addSnippetIsAvailable(IVsTextView view)
    {
        return view != null && SqlSnippetSettings.GetInstance().Enabled && Doublet.GetTextDocument(dte.ActiveWindow) != null;
    }

    public bool addSQLSnippetIsAvailable(IVsTextView view)
    {
        return addSnippetIsAvailable(view) && Doublet.GetTextDocument(dte.ActiveWindow).Language == "SQL";
    }
}
