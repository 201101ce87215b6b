using System;

/// <summary>
/// The options of the SQL formatter (keywords, qualification, semicolons); the formatter prepares its popup
/// before the dialog shows.
/// </summary>
public class GridHandlers : C12SettingsDialog
{
    private readonly Action prepare;

    public GridHandlers(Action prepare)
        : base("SSMS Tools Pack - Format SQL Options", SSMSToolsPackFeatures.TextFormat.TextFormatSettings.GetSettings())
    {
        this.prepare = prepare;
    }

    protected override void OnLoad(EventArgs e)
    {
        prepare();
        base.OnLoad(e);
    }
}
