using SSMSToolsPackFeatures.WindowColoring;

/// <summary>
/// The window connection coloring options.
/// </summary>
public class SettingsDialog3 : SettingsPropertyDialog
{
    public SettingsDialog3()
        : base("Window Connection Coloring", WindowColoringSettings.GetDefault())
    {
    }
}
