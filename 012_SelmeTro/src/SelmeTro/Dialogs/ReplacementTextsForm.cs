using System;
using System.Windows.Forms;
using SSMSToolsPackFeatures.ReplacementTexts;

/// <summary>
/// Edits the replacement texts: one row a key, its value and whether the value is SQL to run. OK stores them in
/// the settings and has the provider read them again. A row can also be typed into the boxes below the grid and
/// added (or, for a key already there, changed) with Add.
/// </summary>
public class ReplacementTextsForm : Form
{
    private readonly ReplacementTextProvider provider;
    private readonly DataGridView entriesGrid;

    public ReplacementTextsForm(ReplacementTextProvider provider)
    {
        this.provider = provider;
        Text = "Replacement Texts";
        Name = "ReplacementTextsForm";
        ClientSize = new System.Drawing.Size(520, 340);
        StartPosition = FormStartPosition.CenterParent;
        entriesGrid = new DataGridView { Name = "entriesGrid", Left = 10, Top = 10, Width = 500, Height = 280, AllowUserToAddRows = true };
        entriesGrid.Columns.Add("Key", "Key");
        entriesGrid.Columns.Add("Value", "Value");
        entriesGrid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "IsSql", HeaderText = "SQL" });
        var settings = GlobalReplacementTextsSettings.Instance();
        for (int i = 0; i < settings.ReplacementKeys.Count; i++)
        {
            entriesGrid.Rows.Add(settings.ReplacementKeys[i], settings.ReplacementValues[i], Convert.ToBoolean(settings.ReplacementValueIsSQL[i]));
        }
        keyTextBox = new TextBox { Name = "keyTextBox", Left = 10, Top = 295, Width = 100 };
        valueTextBox = new TextBox { Name = "valueTextBox", Left = 115, Top = 295, Width = 120 };
        sqlCheckBox = new CheckBox { Name = "sqlCheckBox", Text = "SQL", Left = 240, Top = 295, Width = 50 };
        Button addButton = new Button { Name = "addButton", Text = "Add", Left = 290, Top = 293, Width = 50 };
        addButton.Click += (s, e) => AddEntry();
        Controls.AddRange(new Control[] { keyTextBox, valueTextBox, sqlCheckBox, addButton });
        Button okButton = new Button { Name = "okButton", Text = "OK", Left = 350, Top = 305, DialogResult = DialogResult.OK };
        Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Left = 435, Top = 305, DialogResult = DialogResult.Cancel };
        Controls.AddRange(new Control[] { entriesGrid, okButton, cancelButton });
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    private readonly TextBox keyTextBox;
    private readonly TextBox valueTextBox;
    private readonly CheckBox sqlCheckBox;

    private void AddEntry()
    {
        string key = keyTextBox.Text.Trim();
        if (key.Length == 0)
        {
            return;
        }
        foreach (DataGridViewRow row in entriesGrid.Rows)
        {
            if (!row.IsNewRow && (string)row.Cells[0].Value == key)
            {
                row.Cells[1].Value = valueTextBox.Text;
                row.Cells[2].Value = sqlCheckBox.Checked;
                return;
            }
        }
        entriesGrid.Rows.Add(key, valueTextBox.Text, sqlCheckBox.Checked);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (DialogResult == DialogResult.OK)
        {
            var settings = GlobalReplacementTextsSettings.Instance();
            settings.ReplacementKeys.Clear();
            settings.ReplacementValues.Clear();
            settings.ReplacementValueIsSQL.Clear();
            foreach (DataGridViewRow row in entriesGrid.Rows)
            {
                if (row.IsNewRow || string.IsNullOrEmpty(row.Cells[0].Value as string))
                {
                    continue;
                }
                settings.ReplacementKeys.Add((string)row.Cells[0].Value);
                settings.ReplacementValues.Add(row.Cells[1].Value as string ?? "");
                settings.ReplacementValueIsSQL.Add(Convert.ToBoolean(row.Cells[2].Value).ToString());
            }
            // Set again, so that saving writes them (Mono saves only values that were set).
            settings.ReplacementKeys = settings.ReplacementKeys;
            settings.ReplacementValues = settings.ReplacementValues;
            settings.ReplacementValueIsSQL = settings.ReplacementValueIsSQL;
            settings.Save();
            provider.Reload();
        }
        base.OnFormClosed(e);
    }
}
