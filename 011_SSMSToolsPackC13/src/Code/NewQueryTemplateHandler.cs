/// <summary>The rest of NewQueryTemplateHandler: at start it takes the replacement texts the template's tokens are replaced with.</summary>
public partial class NewQueryTemplateHandler
{
    public override void Start()
    {
        replacementSettings = Host.Feature<ReplacementSettings>();
    }
}
