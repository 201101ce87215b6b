using System;
using System.Linq;
using System.Text.RegularExpressions;
using EnvDTE;
using SSMSToolsPackFeatures.EdPlus;

/// <summary>
/// Renames the active query tab after a query ran: to the start of its first script line, or to what the
/// tab-rename regular expression finds in its top lines (Editor Plus settings).
/// </summary>
internal sealed class SelmeTroTabManager
{
	public void ApplyAutoRenameFromFirstLine()
	{
		if (!SelmeTroEdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptChars)
			return;
		var lines = GetLines();
		if (lines == null) return;
		var line = lines.Skip(Math.Max(0, SelmeTroEdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptCharsLineStart))
			.Select(l => l.Trim())
			.FirstOrDefault(l => l.Length > 0);
		if (line == null) return;
		var length = SelmeTroEdPlusSettings.GetInstance().AutoRenameTabsTakeFirstNChars;
		SetCaption(length > 0 && line.Length > length ? line.Substring(0, length) : line);
	}

	public void ApplyRegexTabRename()
	{
		var pattern = SelmeTroEdPlusSettings.GetInstance().AutoRenameTabsRegex;
		var lines = GetLines();
		if (string.IsNullOrEmpty(pattern) || lines == null) return;
		var top = string.Join(Environment.NewLine, lines.Take(Math.Max(1, SelmeTroEdPlusSettings.GetInstance().AutoRenameTabsRegexTopLinesRange)));
		var match = Regex.Match(top, pattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);
		if (!match.Success) return;
		SetCaption(match.Groups.Count > 1 && match.Groups[1].Success ? match.Groups[1].Value : match.Value);
	}

	private static string[] GetLines()
	{
		var window = SelmeTroHost.Current?.Dte.ActiveDocument?.ActiveWindow;
		if (window == null) return null;
		TextDocument document = Doublet.GetTextDocument(window);
		if (document == null) return null;
		return document.StartPoint.CreateEditPoint().GetText(document.EndPoint).Split('\n');
	}

	private static void SetCaption(string caption)
	{
		var window = SelmeTroHost.Current.Dte.ActiveDocument.ActiveWindow;
		window.Caption = caption.Trim();
	}
}
