/// <summary>
/// The options of the SQL history (where and how often it saves, the current-window history, exclusions).
/// </summary>
public class HostForm : C12SettingsDialog
{
    public HostForm()
        : base("SSMS Tools Pack - SQL History Options", SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.Instance())
    {
    }
}
