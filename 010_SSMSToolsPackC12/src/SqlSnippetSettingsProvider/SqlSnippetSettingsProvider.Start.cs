/// <summary>
/// The SQL snippets' start: the replacement texts they use, the snippets read from the settings, the commands, and
/// the hooks on text views and keys (the expansion of a snippet's shortcut).
/// </summary>
public partial class SqlSnippetSettingsProvider
{
    protected internal override void Start()
    {
        replacementTextsPage = Host.Pack<ReplacementTextsPage>();
        if (SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance().SqlSnippets == "")
        {
            SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.Instance().SqlSnippets = "<snippets />";
        }
        LoadSnippets();
        RegisterCommands();
        Host.Editor.ViewActivated.Add(BeforeActivate);
        Host.Editor.ViewActivated.Add(AfterActivate);
        Host.Editor.KeyFilters.Add(ExpandSnippet);
    }

    /// <summary>The snippets read at start, by upper-cased shortcut.</summary>
    internal System.Collections.Generic.IDictionary<string, ProfileOptions> Snippets
    {
        get { return snippets; }
    }
}
