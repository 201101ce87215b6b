/// <summary>
/// The window-colouring rules: per server (or regex) the strip's colour, dock and text.
/// </summary>
public class C12GridHost : C12SettingsDialog
{
    public C12GridHost()
        : base("SSMS Tools Pack - Window Coloring", SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.a())
    {
    }
}
