using SSMSToolsPackFeatures.SqlEPA;

/// <summary>
/// The execution-plan analyser's options; "Analyze" saves them and analyses the active plan again.
/// </summary>
internal sealed class OptionsDialog : SettingsDialog
{
	public OptionsDialog(Binding.ClickHandler analyze)
		: base("Execution Plan Analyzer Options", EPACustomSettings.Instance())
	{
		AddButton("analyzeButton", "Analyze", (sender, e) =>
		{
			EPACustomSettings.Instance().Save();
			analyze();
		});
	}
}
