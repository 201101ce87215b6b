using SSMSToolsPackFeatures.WindowColoring;

/// <summary>
/// The window-colouring configuration: per server (pattern), its strip colour, dock, text and whether it is on.
/// </summary>
internal sealed class CellEventHandlers : SettingsDialog
{
	public CellEventHandlers()
		: base("Window Coloring Configuration", WindowColoringSettings.Default)
	{
	}
}
