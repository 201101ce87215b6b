using SSMSToolsPackFeatures.TextFormat;

/// <summary>
/// The keyword-case formatter's options (keywords, their case, the shortcut).
/// </summary>
internal sealed class OptionsDialog2 : SettingsDialog
{
	public OptionsDialog2()
		: base("SQL Formatter Options", TextFormatSettings.Default())
	{
	}
}
