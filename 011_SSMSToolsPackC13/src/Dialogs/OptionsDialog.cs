/// <summary>The SQL history options.</summary>
internal sealed class C13OptionsDialog : SettingsEditorDialog
{
    public C13OptionsDialog()
        : base("SQL History Options", SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance())
    {
    }
}
