/// <summary>The rest of CrudGeneratorSettingsPage: at start it takes the replacement texts.</summary>
public partial class CrudGeneratorSettingsPage
{
    public override void Start()
    {
        settings = Host.Feature<ReplacementSettings>();
    }
}
