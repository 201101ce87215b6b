using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlSnippet;

/// <summary>
/// Edits one SQL snippet (its shortcut and its text): <c>i</c> starts a new one from a text, <c>j</c> opens the snippet
/// whose text is the given one (false when there is none). OK writes it into the snippets XML of the settings.
/// </summary>
internal sealed class SnippetEditorForm : Form
{
    private readonly TextBox shortCutBox = new TextBox { Name = "shortCutTextBox", Dock = DockStyle.Top };
    private readonly TextBox textBox = new TextBox { Name = "snippetTextBox", Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both };
    private XElement editing;

    public SnippetEditorForm(ServiceBag services, ReplacementSettings replacementSettings)
    {
        Text = "SQL Snippet";
        Size = new Size(520, 400);
        StartPosition = FormStartPosition.CenterParent;
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
        Button cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
        Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);
        Controls.Add(textBox);
        Controls.Add(shortCutBox);
        Controls.Add(buttons);
        CancelButton = cancel;
    }

    private static XDocument Snippets => XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets);

    public void i(string shortCut, string text)
    {
        editing = null;
        shortCutBox.Text = shortCut;
        textBox.Text = text;
    }

    public bool j(string text)
    {
        editing = Snippets.Root.Elements().FirstOrDefault(e => e.Elements().Skip(1).Select(v => v.Value).FirstOrDefault() == text);
        if (editing == null)
        {
            return false;
        }
        shortCutBox.Text = editing.Elements().First().Value;
        textBox.Text = text;
        return true;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (DialogResult == DialogResult.OK && shortCutBox.Text != "")
        {
            XDocument document = Snippets;
            XElement entry = XElement.Parse(new ConfigEntry(shortCutBox.Text, textBox.Text, true).Describe());
            XElement old = editing == null ? null : document.Root.Elements().FirstOrDefault(x => XNode.DeepEquals(x, editing));
            if (old != null)
            {
                old.ReplaceWith(entry);
            }
            else
            {
                document.Root.Add(entry);
            }
            SqlSnippetSettings.GetInstance().SqlSnippets = document.ToString();
            SqlSnippetSettings.GetInstance().Save();
        }
        base.OnFormClosed(e);
    }
}
