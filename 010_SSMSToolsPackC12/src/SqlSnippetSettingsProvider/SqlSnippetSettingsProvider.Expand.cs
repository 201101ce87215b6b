using System;
using System.Linq;
using System.Text.RegularExpressions;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// A snippet's shortcut typed before the caret and TAB: the shortcut is replaced by the snippet's text (its
/// replacement tokens put in, its lines indented as the shortcut's line).
/// </summary>
public partial class SqlSnippetSettingsProvider
{
    private bool ExpandSnippet(VSConstants.VSStd2KCmdID commandId, IVsTextView view, IntPtr variantIn)
    {
        if (commandId != VSConstants.VSStd2KCmdID.TAB)
        {
            return false;
        }
        TextDocument document = C12Link.GetTextDocument(Host.Dte.ActiveWindow);
        if (document == null || !document.Selection.IsEmpty)
        {
            return false;
        }
        EditPoint caret = document.CreateEditPoint(document.Selection.ActivePoint);
        EditPoint lineStart = caret.CreateEditPoint();
        lineStart.StartOfLine();
        string line = lineStart.GetText(caret);
        string shortcut = Regex.Match(line, @"\S+$").Value;
        ProfileOptions snippet = snippets.Values.FirstOrDefault(s => shortcut.Length > 0 &&
            string.Equals(s.GetName(), shortcut, s.IsEnabled() ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal));
        if (snippet == null)
        {
            return false;
        }
        string text = replacementTextsPage.ReplaceAllTokens(snippet.GetTitle(), Host.Editor.ConnectionInfo);
        EditPoint shortcutStart = caret.CreateEditPoint();
        shortcutStart.CharLeft(shortcut.Length);
        shortcutStart.ReplaceText(caret, IndentLines(text, Regex.Match(line, @"^\s*").Value), 0);
        return true;
    }
}
