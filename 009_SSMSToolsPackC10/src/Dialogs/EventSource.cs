using SSMSToolsPackFeatures.General;

/// <summary>
/// The general settings of the add-in, with the export and import of every feature's settings.
/// </summary>
internal sealed class EventSource : SettingsDialog
{
	public EventSource(OptionsPage page)
		: base("SSMS Tools Settings", GeneralSettings.Default())
	{
		AddButton("exportButton", "Export...", (sender, e) => page.ExportSettings());
		AddButton("importButton", "Import...", (sender, e) => page.ImportSettings());
	}
}
