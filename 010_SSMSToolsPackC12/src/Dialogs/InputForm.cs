/// <summary>
/// The options of the INSERT statement generators (encoding, transaction, VALUES or UNION ALL, GO).
/// </summary>
public class InputForm : C12SettingsDialog
{
    public InputForm()
        : base("SSMS Tools Pack - Insert Statements Options", SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Instance)
    {
    }
}
