using System;
using System.Drawing;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlSnippet;

/// <summary>
/// The SQL snippet manager: one row a snippet (its shortcut, the text it expands to, whether the shortcut ignores
/// case, and the text it replaces). OK writes them to the snippet settings as &lt;ss&gt;&lt;n/&gt;&lt;lc/&gt;&lt;ic/&gt;&lt;drag/&gt;&lt;/ss&gt;.
/// It also opens for one selected text (to replace) or for a document's text (to export).
/// </summary>
public class SnippetEditorDialog : Form
{
    private readonly DataGridView grid;
    private readonly TextBox exportBox;

    public SnippetEditorDialog(C12Host host, ReplacementTextsPage page)
    {
        Text = "SQL Snippet Manager";
        ClientSize = new Size(640, 400);
        StartPosition = FormStartPosition.CenterParent;
        grid = new DataGridView { Name = "snippetsGrid", Dock = DockStyle.Fill, AllowUserToAddRows = true };
        grid.Columns.Add("n", "Shortcut");
        grid.Columns.Add("lc", "Text");
        grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "ic", HeaderText = "Ignore case" });
        grid.Columns.Add("drag", "Replace text");
        exportBox = new TextBox { Name = "exportTextBox", Multiline = true, Dock = DockStyle.Bottom, Height = 80, Visible = false };
        Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(470, 8) };
        Button cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(555, 8) };
        buttons.Controls.Add(ok);
        buttons.Controls.Add(cancel);
        Controls.Add(grid);
        Controls.Add(exportBox);
        Controls.Add(buttons);
        AcceptButton = ok;
        CancelButton = cancel;
        LoadRows();
    }

    private void LoadRows()
    {
        string xml = SqlSnippetSettings.Instance().SqlSnippets;
        if (string.IsNullOrEmpty(xml))
        {
            return;
        }
        foreach (XElement snippet in XDocument.Parse(xml).Root.Elements("ss"))
        {
            grid.Rows.Add((string)snippet.Element("n"), (string)snippet.Element("lc"), bool.Parse((string)snippet.Element("ic") ?? "false"), (string)snippet.Element("drag"));
        }
    }

    /// <summary>Starts a new snippet that replaces the text; false when the text begins or ends with white space.</summary>
    public bool TrySetReplaceText(string text)
    {
        if (text != text.Trim())
        {
            return false;
        }
        grid.Rows.Add("", "", false, text);
        return true;
    }

    /// <summary>Shows a text to export (or to take as a snippet's text) under a title.</summary>
    public void InitializeExport(string title, string text)
    {
        Text = title;
        exportBox.Text = text;
        exportBox.Visible = true;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (DialogResult == DialogResult.OK)
        {
            StringBuilder xml = new StringBuilder("<snippets version=\"").Append(DateTime.UtcNow.Ticks).Append("\">");
            foreach (DataGridViewRow row in grid.Rows)
            {
                string shortcut = Convert.ToString(row.Cells[0].Value);
                if (row.IsNewRow || string.IsNullOrEmpty(shortcut))
                {
                    continue;
                }
                xml.Append("<ss><n>").Append(SecurityElement.Escape(shortcut)).Append("</n><lc>")
                   .Append(SecurityElement.Escape(Convert.ToString(row.Cells[1].Value))).Append("</lc><ic>")
                   .Append(Convert.ToBoolean(row.Cells[2].Value ?? false)).Append("</ic><drag>")
                   .Append(SecurityElement.Escape(Convert.ToString(row.Cells[3].Value))).Append("</drag></ss>");
            }
            SqlSnippetSettings.Instance().SqlSnippets = xml.Append("</snippets>").ToString();
            SqlSnippetSettings.Instance().Save();
        }
        base.OnFormClosed(e);
    }
}
