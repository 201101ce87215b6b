using System;
using System.Windows.Forms;

/// <summary>
/// Runs an Excel export while it shows that it is working, and closes when the export is done.
/// </summary>
internal class ExportWaitForm : Form
{
    private readonly ExcelExportCommand.ExportAction action;
    private readonly string path;
    private readonly bool tab0;
    private readonly Label messageLabel;

    public ExportWaitForm(ExcelExportCommand.ExportAction action, string path, bool tab0)
    {
        this.action = action;
        this.path = path;
        this.tab0 = tab0;
        Text = "Excel Export";
        Name = "ExportWaitForm";
        ClientSize = new System.Drawing.Size(320, 70);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        StartPosition = FormStartPosition.CenterParent;
        messageLabel = new Label { Name = "messageLabel", Text = "Please wait, exporting to " + path + " ...", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
        Controls.Add(messageLabel);
    }

    public Exception Error { get; private set; }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        Application.DoEvents();
        try
        {
            action(path, tab0);
            DialogResult = DialogResult.OK;
        }
        catch (Exception exception)
        {
            Error = exception;
            MessageBox.Show(this, exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            DialogResult = DialogResult.Abort;
        }
        Close();
    }
}
