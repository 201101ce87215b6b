using System;
using System.Windows.Forms;
using SSMSToolsPackFeatures.ReplacementTexts;

/// <summary>
/// Edits the replacement texts: one row a key, its value and whether the value is SQL to run. OK stores them in
/// the settings and has the provider read them again.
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
        var settings = GlobalReplacementTextsSettings.GetDefault();
        for (int i = 0; i < settings.ReplacementKeys.Count; i++)
        {
            entriesGrid.Rows.Add(settings.ReplacementKeys[i], settings.ReplacementValues[i], Convert.ToBoolean(settings.ReplacementValueIsSQL[i]));
        }
        Button okButton = new Button { Name = "okButton", Text = "OK", Left = 350, Top = 305, DialogResult = DialogResult.OK };
        Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Left = 435, Top = 305, DialogResult = DialogResult.Cancel };
        Controls.AddRange(new Control[] { entriesGrid, okButton, cancelButton });
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (DialogResult == DialogResult.OK)
        {
            var settings = GlobalReplacementTextsSettings.GetDefault();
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
            settings.Save();
            provider.Reload();
        }
        base.OnFormClosed(e);
    }
}
