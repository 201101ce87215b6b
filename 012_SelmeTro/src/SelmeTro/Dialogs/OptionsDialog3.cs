using SSMSToolsPackFeatures.CrudGenerator;

/// <summary>
/// The CRUD generator options.
/// </summary>
public class OptionsDialog3 : SettingsPropertyDialog
{
    public OptionsDialog3(ReplacementTextProvider replacementTextProvider)
        : base("CRUD Generator", CRUDGeneratorSettings.Instance())
    {
    }
}
