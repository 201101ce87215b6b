/// <summary>The window colouring options (one strip per server name).</summary>
internal sealed class GridTrackedControl : SettingsEditorDialog
{
    public GridTrackedControl()
        : base("Window Coloring Options", SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.a())
    {
    }
}
