using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Runs the Excel export while it shows a wait message, then closes itself.
/// </summary>
internal class C12PleaseWaitForm : Form
{
    private readonly ExcelExportMenu.ExportCallback callback;
    private readonly string filePrefix;
    private readonly bool toActiveCell;

    public C12PleaseWaitForm(ExcelExportMenu.ExportCallback callback, string filePrefix, bool toActiveCell)
    {
        this.callback = callback;
        this.filePrefix = filePrefix;
        this.toActiveCell = toActiveCell;
        Text = "SSMS Tools Pack - Export to Excel";
        ClientSize = new Size(320, 80);
        StartPosition = FormStartPosition.CenterParent;
        ControlBox = false;
        Controls.Add(new Label { Name = "waitLabel", Text = "Please wait while the results are exported...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        Application.DoEvents();
        try
        {
            callback(filePrefix, toActiveCell);
            DialogResult = DialogResult.OK;
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            DialogResult = DialogResult.Abort;
        }
        Close();
    }
}
