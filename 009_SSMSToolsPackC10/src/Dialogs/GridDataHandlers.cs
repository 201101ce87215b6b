using SSMSToolsPackFeatures.ReplacementTexts;

/// <summary>
/// The replacement texts (keys, values, whether a value is SQL); OK makes the PageCache take them up.
/// </summary>
internal sealed class GridDataHandlers : SettingsDialog
{
	public GridDataHandlers(PageCache pageCache)
		: base("Replacement Texts", GlobalReplacementTextsSettings.Instance())
	{
		this.FormClosed += (sender, e) => pageCache.Reload();
	}
}
