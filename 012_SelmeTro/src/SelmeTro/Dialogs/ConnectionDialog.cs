using SSMSToolsPackFeatures.EdPlus;

/// <summary>
/// The Editor Plus options (start time, tab renaming, harmful statement checks, expand star).
/// </summary>
public class ConnectionDialog : SettingsPropertyDialog
{
    public ConnectionDialog()
        : base("Editor Plus", SelmeTroEdPlusSettings.GetInstance())
    {
    }
}
