/// <summary>The INSERT statement generator options.</summary>
internal sealed class SettingsDialog2 : SettingsEditorDialog
{
    public SettingsDialog2()
        : base("Insert Statements Options", SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.GetDefault())
    {
    }
}
