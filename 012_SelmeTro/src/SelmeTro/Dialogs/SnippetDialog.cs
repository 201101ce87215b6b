using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.SqlSnippet;

/// <summary>
/// Adds or changes one SQL snippet: its shortcut, its text and whether the shortcut ignores case. OK stores it
/// (replacing a snippet of the same shortcut) as an <c>ssmsSnippet</c> element of the snippet settings.
/// </summary>
public class SnippetDialog : Form
{
    public const string DATATEXT = "DATA";

    public const string SQLTEXT = "SQL";

    private readonly ReplacementTextProvider replacementProvider;
    private readonly TextBox shortcutTextBox;
    private readonly TextBox textTextBox;
    private readonly CheckBox ignoreCaseCheckBox;
    private string type = DATATEXT;

    internal SnippetDialog(SelmeTroHost host, ReplacementTextProvider replacementProvider)
    {
        this.replacementProvider = replacementProvider;
        Text = "SQL Snippet";
        Name = "SnippetDialog";
        ClientSize = new System.Drawing.Size(480, 320);
        StartPosition = FormStartPosition.CenterParent;
        Controls.Add(new Label { Text = "Shortcut:", Left = 10, Top = 12, Width = 70 });
        shortcutTextBox = new TextBox { Name = "shortcutTextBox", Left = 85, Top = 10, Width = 150 };
        ignoreCaseCheckBox = new CheckBox { Name = "ignoreCaseCheckBox", Text = "Ignore case", Left = 250, Top = 10, Checked = true };
        textTextBox = new TextBox { Name = "textTextBox", Left = 10, Top = 40, Width = 460, Height = 230, Multiline = true, ScrollBars = ScrollBars.Both };
        Button okButton = new Button { Name = "okButton", Text = "OK", Left = 310, Top = 285, DialogResult = DialogResult.OK };
        Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", Left = 395, Top = 285, DialogResult = DialogResult.Cancel };
        Controls.AddRange(new Control[] { shortcutTextBox, ignoreCaseCheckBox, textTextBox, okButton, cancelButton });
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    public void SetData(string type, string text)
    {
        this.type = type;
        textTextBox.Text = text;
    }

    /// <summary>Whether <paramref name="text"/> parses as T-SQL.</summary>
    public bool IsSqlText(string text)
    {
        new TSql160Parser(true).Parse(new StringReader(text), out var errors);
        return errors.Count == 0;
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (DialogResult == DialogResult.OK)
        {
            if (shortcutTextBox.Text.Trim() == "")
            {
                MessageBox.Show(this, "Enter the snippet's shortcut.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }
            Store();
        }
        base.OnFormClosing(e);
    }

    private void Store()
    {
        SqlSnippetSettings settings = SqlSnippetSettings.GetInstance();
        XDocument doc = string.IsNullOrEmpty(settings.SqlSnippets)
            ? new XDocument(new XElement("root", new XAttribute("Lastedit", DateTime.UtcNow.Ticks)))
            : XDocument.Parse(settings.SqlSnippets);
        string shortcut = shortcutTextBox.Text.Trim();
        doc.Root.Elements("ssmsSnippet").Where(el => string.Equals((string)el.Element("ShortCut"), shortcut, StringComparison.OrdinalIgnoreCase)).Remove();
        doc.Root.Add(new XElement("ssmsSnippet",
            new XElement("ShortCut", shortcut),
            new XElement("Text", textTextBox.Text),
            new XElement("IgnoreCase", ignoreCaseCheckBox.Checked),
            new XElement("Type", type),
            new XElement("LastEdit", DateTime.Now.Ticks)));
        settings.SqlSnippets = doc.ToString();
        settings.Save();
    }
}
