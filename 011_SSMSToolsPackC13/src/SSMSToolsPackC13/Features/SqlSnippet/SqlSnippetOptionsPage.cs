using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using EnvDTE;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlSnippet;

/// <summary>The rest of SqlSnippetOptionsPage: at start it takes the replacement texts the snippet editor uses; TAB
/// after a snippet's shortcut expands it; the import form adds snippets from a file.</summary>
public partial class SqlSnippetOptionsPage
{
    public override void Start()
    {
        replacementSettings = Host.Feature<ReplacementSettings>();
    }

    /// <summary>TAB after a snippet's shortcut: the shortcut before the caret is replaced by the snippet's text, its
    /// further lines indented as far as the shortcut (FormatSnippetText).</summary>
    internal bool ExpandSnippet(IVsTextView textView)
    {
        if (!SqlSnippetSettings.GetInstance().Enabled || SqlSnippetSettings.GetInstance().SqlSnippets == "")
        {
            return false;
        }
        LoadSnippets();
        textView.GetCaretPos(out int line, out int column);
        textView.GetBuffer(out IVsTextLines buffer);
        buffer.GetLineText(line, 0, line, column, out string before);
        System.Text.RegularExpressions.Match shortCut = System.Text.RegularExpressions.Regex.Match(before ?? "", @"\S+$");
        if (!shortCut.Success || !snippets.TryGetValue(shortCut.Value.ToUpper(), out ConfigEntry snippet)
            || (!snippet.IsEnabled() && snippet.GetName() != shortCut.Value))
        {
            return false;
        }
        buffer.CreateEditPoint(line, shortCut.Index, out object point);
        EditPoint editPoint = (EditPoint)point;
        editPoint.Delete(shortCut.Length);
        editPoint.Insert(FormatSnippetText(snippet.GetTitle(), before.Substring(0, shortCut.Index)));
        return true;
    }

    /// <summary>Opens the import form (SnippetBrowserForm2); Save adds the snippets checked there (a shortcut already
    /// there gets the imported snippet).</summary>
    private bool ImportSnippets()
    {
        using (SnippetBrowserForm2 form = new SnippetBrowserForm2())
        {
            if (form.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            SaveSnippets();
            XDocument document = XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets);
            foreach (ConfigEntry snippet in form.GetSelectedSnippets())
            {
                document.Root.Elements(StringTable.fh(27373)).Where(e => (string)e.Element(StringTable.fh(27381)) == snippet.GetName()).Remove();
                document.Root.Add(XElement.Parse(snippet.Describe()));
            }
            SqlSnippetSettings.GetInstance().SqlSnippets = document.ToString();
            SqlSnippetSettings.GetInstance().Save();
            LoadSnippets();
        }
        return true;
    }
}
