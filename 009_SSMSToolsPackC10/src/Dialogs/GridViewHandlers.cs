using SSMSToolsPackFeatures.RunCustomScript;

/// <summary>
/// The custom scripts (names, SQL, where they run); the replacement texts they may use come from the PageCache.
/// </summary>
internal sealed class GridViewHandlers : SettingsDialog
{
	private readonly PageCache pageCache;

	public GridViewHandlers(PageCache pageCache)
		: base("Manage Custom Scripts", RunCustomScriptSettings.Current)
	{
		this.pageCache = pageCache;
	}
}
