using SSMSToolsPackFeatures.InsertStatements;

/// <summary>
/// The Insert Statements options.
/// </summary>
public class SettingsDialog2 : SettingsPropertyDialog
{
    public SettingsDialog2()
        : base("Insert Statements", InsertStatementsSettings.GetInstance())
    {
    }
}
