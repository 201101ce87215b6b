/// <summary>The rest of SqlSnippetOptionsPage: at start it takes the replacement texts and migrates the snippets of the old lists to the XML form.</summary>
public partial class SqlSnippetOptionsPage
{
    public override void Start()
    {
        replacementSettings = Host.Feature<ReplacementSettings>();
        SaveSnippets();
    }
}
