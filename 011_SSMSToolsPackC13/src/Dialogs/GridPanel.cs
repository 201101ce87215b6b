using System;
using System.Windows.Forms;

/// <summary>The T-SQL formatter options; OK rebuilds the keyword index from the active keywords.</summary>
internal sealed class GridPanel : SettingsEditorDialog
{
    private readonly Action onSaved;

    public GridPanel(Action onSaved)
        : base("T-SQL Formatter Options", SSMSToolsPackFeatures.TextFormat.TextFormatSettings.Default())
    {
        this.onSaved = onSaved;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        if (DialogResult == DialogResult.OK)
        {
            onSaved();
        }
    }
}
