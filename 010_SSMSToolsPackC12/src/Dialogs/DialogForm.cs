/// <summary>
/// The options of the editor enhancements (tab renaming, start time, checks before execute, expand star).
/// </summary>
public class DialogForm : C12SettingsDialog
{
    public DialogForm()
        : base("SSMS Tools Pack - Editor Plus Options", SSMSToolsPackFeatures.EdPlus.C12EdPlusSettings.Default)
    {
    }
}
