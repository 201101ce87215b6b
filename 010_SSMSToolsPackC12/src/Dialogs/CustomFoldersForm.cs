using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks for a new custom folder under the selected Object Explorer node: its name (the filter it groups by) and
/// its description.
/// </summary>
internal class C12CustomFoldersForm : Form
{
    private readonly TextBox nameBox;
    private readonly TextBox descriptionBox;

    public C12CustomFoldersForm(C12Host host, string title, System.Windows.Forms.TreeNode parent)
    {
        Text = title;
        ClientSize = new Size(360, 120);
        StartPosition = FormStartPosition.CenterParent;
        Controls.Add(new Label { Text = "Under: " + (parent == null ? "" : parent.Text), Location = new Point(10, 10), AutoSize = true });
        nameBox = new TextBox { Name = "nameTextBox", Location = new Point(10, 32), Width = 340 };
        descriptionBox = new TextBox { Name = "descriptionTextBox", Location = new Point(10, 58), Width = 340 };
        Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, 88) };
        Button cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, 88) };
        Controls.Add(nameBox);
        Controls.Add(descriptionBox);
        Controls.Add(ok);
        Controls.Add(cancel);
        AcceptButton = ok;
        CancelButton = cancel;
    }

    public string FilterText
    {
        get { return nameBox.Text; }
    }

    public PageCache2 GetSettings()
    {
        return new PageCache2(nameBox.Text, descriptionBox.Text, true);
    }
}
