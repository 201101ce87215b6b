/// <summary>
/// The options of the debug sections and regions.
/// </summary>
public class LinkLabelHost : C12SettingsDialog
{
    public LinkLabelHost()
        : base("SSMS Tools Pack - Debug Sections and Regions", SSMSToolsPackFeatures.Regions.C12DebugReleaseAndRegionSettings.GetInstance())
    {
    }
}
