/// <summary>The region texts options.</summary>
internal sealed class LinkLabelForm : SettingsEditorDialog
{
    public LinkLabelForm()
        : base("Regions Options", SSMSToolsPackFeatures.Regions.DebugReleaseAndRegionSettings.GetInstance())
    {
    }
}
