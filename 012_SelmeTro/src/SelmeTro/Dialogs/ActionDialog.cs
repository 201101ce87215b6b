using System;
using System.Windows.Forms;
using SSMSToolsPackFeatures.TextFormat;

/// <summary>
/// The SQL formatting options; on OK the formatter's keyword index is built again from them.
/// </summary>
public class ActionDialog : SettingsPropertyDialog
{
    private readonly Action reload;

    public ActionDialog(Action reload)
        : base("SQL Formatting", TextFormatSettings.Default())
    {
        this.reload = reload;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        if (DialogResult == DialogResult.OK)
        {
            reload();
        }
    }
}
