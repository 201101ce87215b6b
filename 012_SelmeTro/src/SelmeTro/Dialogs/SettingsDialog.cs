using SSMSToolsPackFeatures.RunCustomScript;

/// <summary>
/// The custom scripts options (Run Custom Script settings).
/// </summary>
public class SettingsDialog : SettingsPropertyDialog
{
    public SettingsDialog(ReplacementTextProvider replacementTextProvider)
        : base("Custom Scripts", RunCustomScriptSettings.a())
    {
    }
}
