/// <summary>The rest of SqlSnippetOptionsPage: at start it takes the replacement texts the snippet editor uses.</summary>
public partial class SqlSnippetOptionsPage
{
    public override void Start()
    {
        replacementSettings = Host.Feature<ReplacementSettings>();
    }
}
