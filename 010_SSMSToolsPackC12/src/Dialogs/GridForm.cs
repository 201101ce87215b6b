/// <summary>
/// The custom scripts (names, SQL, where they run) the "Run Custom Script" menu offers.
/// </summary>
public class GridForm : C12SettingsDialog
{
    public GridForm(ReplacementTextsPage page)
        : base("SSMS Tools Pack - Custom Scripts", SSMSToolsPackFeatures.RunCustomScript.RunCustomScriptSettings.Default)
    {
    }
}
