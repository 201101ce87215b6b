/// <summary>The custom scripts (names, SQL, menus they appear on).</summary>
internal sealed class GridHost : SettingsEditorDialog
{
    public GridHost(ReplacementSettings replacementSettings)
        : base("Run Custom Script Options", SSMSToolsPackFeatures.RunCustomScript.RunCustomScriptSettings.Current)
    {
    }
}
