using System.Configuration;

/// <summary>
/// The base of the results-grid search pack: its settings are its page's settings.
/// </summary>
public abstract class SearchResultsGridControl : Quad
{
    public virtual ApplicationSettingsBase PageSettings
    {
        get { return null; }
    }

    public override ApplicationSettingsBase CurrentSettings
    {
        get { return PageSettings; }
    }
}
