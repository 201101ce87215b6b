using System;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using SSMSToolsPackFeatures.SqlSnippet;

/// <summary>
/// The SQL snippets on the host: expanding the shortcut before the caret into its snippet text, and the import and
/// export dialogs of the snippets (Tools menu, "SQL Snippets").
/// </summary>
internal sealed class SnippetCommands
{
    private readonly C10Host host;

    private SnippetCommands(C10Host host)
    {
        this.host = host;
    }

    internal static void Install(C10Host host)
    {
        SnippetCommands commands = new SnippetCommands(host);
        Microsoft.VisualStudio.CommandBars.CommandBar menu = host.Menus.AddPopup(host.Menus.ToolsMenu, "SQL Snippets").CommandBar;
        commands.Add(menu, "ExpandSqlSnippet", "Expand snippet", host.Keyboard.EditorScope + "Ctrl+K, Ctrl+X", commands.Expand);
        commands.Add(menu, "ImportSqlSnippets", "Import snippets...", "", commands.Import);
        commands.Add(menu, "ExportSqlSnippets", "Export snippets...", "", commands.Export);
    }

    private void Add(Microsoft.VisualStudio.CommandBars.CommandBar menu, string name, string caption, string bindings, Binding.ClickHandler handler)
    {
        Binding binding = this.host.Menus.Add(vsCommandControlType.vsCommandControlTypeButton, name, caption, caption, 0, bindings, vsCommandStyle.vsCommandStyleText);
        binding.AddClickHandler(handler);
        binding.AddInMenu(menu);
    }

    /// <summary>Replaces the word before the caret by the snippet of that shortcut; the caret goes to the snippet's
    /// cursor position (0 = its end).</summary>
    private bool Expand()
    {
        SqlSnippetSettings settings = SqlSnippetSettings.GetInstance();
        TextDocument document = Tie.GetTextDocument(this.host.Dte.ActiveWindow);
        if (!settings.Enabled || document == null)
        {
            return false;
        }
        EditPoint caret = document.Selection.ActivePoint.CreateEditPoint();
        string before = document.StartPoint.CreateEditPoint().GetText(caret);
        int start = before.Length;
        while (start > 0 && (char.IsLetterOrDigit(before[start - 1]) || before[start - 1] == '_'))
        {
            start--;
        }
        string word = before.Substring(start);
        for (int i = 0; i < settings.SqlSnippetShortCut.Count; i++)
        {
            bool ignoreCase = !bool.TryParse(settings.SqlSnippetIgnoreCase[i], out bool value) || value;
            if (word.Length > 0 && string.Equals(settings.SqlSnippetShortCut[i], word, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal))
            {
                string text = settings.SqlSnippetText[i].Replace("\n", Environment.NewLine);
                EditPoint wordStart = document.StartPoint.CreateEditPoint();
                wordStart.MoveToAbsoluteOffset(start + 1);
                wordStart.ReplaceText(caret, text, 0);
                int position = int.TryParse(settings.SqlSnippetCursorPosition[i], out int p) && p > 0 ? p : text.Length;
                document.Selection.MoveToAbsoluteOffset(start + position + 1);
                return true;
            }
        }
        return false;
    }

    /// <summary>Adds the snippets chosen in the import dialog (a shortcut already there gets the new text).</summary>
    private bool Import()
    {
        using (SnippetImportForm form = new SnippetImportForm())
        {
            if (form.ShowDialog(Tie.Owner) != DialogResult.OK)
            {
                return false;
            }
            SqlSnippetSettings settings = SqlSnippetSettings.GetInstance();
            foreach (TraceableRecord snippet in form.GetSelectedSnippets())
            {
                int index = settings.SqlSnippetShortCut.IndexOf(snippet.Key);
                if (index < 0)
                {
                    settings.SqlSnippetShortCut.Add(snippet.Key);
                    settings.SqlSnippetText.Add(snippet.Value);
                    settings.SqlSnippetIgnoreCase.Add(snippet.Tag ?? bool.TrueString);
                    settings.SqlSnippetCursorPosition.Add("0");
                }
                else
                {
                    settings.SqlSnippetText[index] = snippet.Value;
                }
            }
            settings.Save();
            return true;
        }
    }

    /// <summary>Writes the snippets chosen in the export dialog to its file, as the import reads them (an element per
    /// snippet: shortcut, text, ignore case).</summary>
    private bool Export()
    {
        using (SnippetExportForm form = new SnippetExportForm())
        {
            if (form.ShowDialog(Tie.Owner) != DialogResult.OK)
            {
                return false;
            }
            System.Xml.Linq.XElement snippets = new System.Xml.Linq.XElement("Snippets");
            foreach (TraceableRecord snippet in form.GetSelectedSnippets())
            {
                snippets.Add(new System.Xml.Linq.XElement("Snippet",
                    new System.Xml.Linq.XElement("Shortcut", snippet.Key),
                    new System.Xml.Linq.XElement("Text", snippet.Value),
                    new System.Xml.Linq.XElement("IgnoreCase", snippet.Tag)));
            }
            snippets.Save(form.GetExportPath());
            return true;
        }
    }
}
