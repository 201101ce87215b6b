using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Shows the database table cache: the cached databases and their tables; OK takes the chosen database.
/// </summary>
public class ConnectDialog : Form
{
    private readonly ListBox databasesListBox;
    private readonly ListBox tablesListBox;

    internal ConnectDialog(SelmeTroHost host)
    {
        IDictionary<string, List<string>> tables = host.AppManager.Tables;
        Text = "Cached Tables";
        Name = "ConnectDialog";
        ClientSize = new System.Drawing.Size(500, 330);
        StartPosition = FormStartPosition.CenterParent;
        databasesListBox = new ListBox { Name = "databasesListBox", Left = 10, Top = 10, Width = 200, Height = 270 };
        tablesListBox = new ListBox { Name = "tablesListBox", Left = 220, Top = 10, Width = 270, Height = 270 };
        databasesListBox.Items.AddRange(tables.Keys.OrderBy(k => k).ToArray<object>());
        databasesListBox.SelectedIndexChanged += (sender, e) =>
        {
            tablesListBox.Items.Clear();
            if (databasesListBox.SelectedItem is string database)
            {
                tablesListBox.Items.AddRange(tables[database].ToArray<object>());
            }
        };
        if (databasesListBox.Items.Count > 0)
        {
            databasesListBox.SelectedIndex = 0;
        }
        Button okButton = new Button { Name = "okButton", Text = "OK", Left = 330, Top = 295, DialogResult = DialogResult.OK };
        Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Left = 415, Top = 295, DialogResult = DialogResult.Cancel };
        Controls.AddRange(new Control[] { databasesListBox, tablesListBox, okButton, cancelButton });
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    public string SelectedDatabase => databasesListBox.SelectedItem as string;
}
