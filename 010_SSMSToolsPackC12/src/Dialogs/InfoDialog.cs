using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Says how the Excel export works: the results-grid context menu's four commands and where the files go.
/// </summary>
public class C12InfoDialog : Form
{
    public C12InfoDialog()
    {
        Text = "SSMS Tools Pack - Export to Excel";
        ClientSize = new Size(460, 200);
        StartPosition = FormStartPosition.CenterParent;
        Label info = new Label
        {
            Name = "infoLabel",
            Dock = DockStyle.Fill,
            Padding = new Padding(10),
            Text = "Right-click a results grid and choose Export to Excel: all cells or the selected cells, one Excel file per grid or one sheet per grid in one file. " +
                   "The files (.xlsx) go into the folder you choose; the options say whether they are opened after the export."
        };
        Button ok = new Button { Name = "okButton", Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
        Controls.Add(info);
        Controls.Add(ok);
        AcceptButton = ok;
        CancelButton = ok;
    }
}
