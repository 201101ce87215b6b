/// <summary>The SQL history options.</summary>
internal sealed class OptionsDialog : SettingsEditorDialog
{
    public OptionsDialog()
        : base("SQL History Options", SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a())
    {
    }
}
