/// <summary>The tab tools options (auto-rename, sort order, start time, expand *, statement warnings).</summary>
internal sealed class DetailsForm : SettingsEditorDialog
{
    public DetailsForm()
        : base("Tab Tools Options", SSMSToolsPackFeatures.EdPlus.EdPlusSettings.Default)
    {
    }
}
