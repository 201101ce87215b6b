/// <summary>
/// The window-colouring rules: per server (or regex) the strip's colour, dock and text.
/// </summary>
public class GridHost : C12SettingsDialog
{
    public GridHost()
        : base("SSMS Tools Pack - Window Coloring", SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.a())
    {
    }
}
