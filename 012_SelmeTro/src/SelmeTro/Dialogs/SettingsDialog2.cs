using SSMSToolsPackFeatures.InsertStatements;

/// <summary>
/// The Insert Statements options.
/// </summary>
public class SelmeTroSettingsDialog2 : SettingsPropertyDialog
{
    public SelmeTroSettingsDialog2()
        : base("Insert Statements", InsertStatementsSettings.GetInstance())
    {
    }
}
