using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// The query-history settings (file and database logging, shortcuts, exclusions).
/// </summary>
internal sealed class HistoryDialog : SettingsDialog
{
	public HistoryDialog()
		: base("Query History Settings", ActionLoggerSettings.Instance())
	{
	}
}
