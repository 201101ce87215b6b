/// <summary>
/// The general options of SSMS Tools Pack (menu and toolbar, update check, logging), opened from the Tools menu.
/// </summary>
public class HostForm2 : C12SettingsDialog
{
    private readonly GeneralOptionsPage page;

    public HostForm2(GeneralOptionsPage page)
        : base("SSMS Tools Pack - Options", SSMSToolsPackFeatures.General.GeneralSettings.Default())
    {
        this.page = page;
    }

    protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        if (DialogResult == System.Windows.Forms.DialogResult.OK)
        {
            page.AfterSettingsLoadingOrChanged();
        }
    }
}
