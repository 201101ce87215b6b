/// <summary>
/// The saved replacement texts (token and value pairs) the replacement-text service fills into scripts.
/// </summary>
public class GridTarget : C12SettingsDialog
{
    private readonly ReplacementTextsPage page;

    public GridTarget(ReplacementTextsPage page)
        : base("SSMS Tools Pack - Replacement Texts", SSMSToolsPackFeatures.ReplacementTexts.GlobalReplacementTextsSettings.Instance())
    {
        this.page = page;
    }

    protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        page.Reload();
    }
}
