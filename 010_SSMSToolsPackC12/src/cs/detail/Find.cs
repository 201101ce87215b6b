/*
 * Renames the active query tab from its own script text and forwards the apply-to-tab commands.
 * The two auto-rename methods are alternatives chosen by the AutoRenameTabsChoice setting: 0 takes
 * a script line, 1 takes a regular expression match. Both skip a tab whose title control already
 * carries a Tag, which ShowRenameTabModal sets after a manual rename. Both cut the chosen text to
 * AutoRenameTabsTakeFirstNChars and write it to the frame title, the annotated title and the
 * window frame name.
 */
using System;
using System.Text.RegularExpressions;
using EnvDTE;
using Microsoft.VisualStudio.Platform.WindowManagement;
using SSMSToolsPackFeatures.EdPlus;
using View = Microsoft.VisualStudio.PlatformUI.Shell.View;
using ViewManager = Microsoft.VisualStudio.PlatformUI.Shell.ViewManager;
using Window = EnvDTE.Window;

internal sealed partial class C12TabManager
{
	internal void AutoRenameTabsFromScript()
	{
		var showModal = C12EdPlusSettings.GetInstance().Enabled &&
		                C12EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptChars &&
		                C12EdPlusSettings.GetInstance().AutoRenameTabsChoice == 0;

		if (!showModal) return;

		// A non-null Tag marks a tab renamed by hand, so its name is kept.
		if (Host.Editor.TitleControl.Tag != null) return;

		var doc = C12Link.GetTextDocument(Host.Application.ActiveWindow);
		if (doc == null)
		{
			return;
		}
		View currentView = ViewManager.Instance.ActiveView; // ActiveView may change over time
		if (currentView == null)
		{
			return;
		}
		WindowFrameTitle viewFrame = currentView.Title as WindowFrameTitle;
		WindowFrame windowFrame = Host.Editor.CurrentFrame as WindowFrame;

		string tabKey = "";
		string tabRename = "";

		EditPoint editPoint = doc.StartPoint.CreateEditPoint();

		// A configured start line past the end of the document leaves the title unchanged.
		if (C12EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptCharsLineStart > doc.EndPoint.Line)
		{
			return;
		}
		editPoint.MoveToLineAndOffset(C12EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptCharsLineStart, 1);
		// Reads the whole configured line from its first column.
		tabRename = editPoint.GetText(editPoint.LineLength);

		if (!string.IsNullOrWhiteSpace(tabRename))
		{
			tabRename = tabRename.Trim();
			// Trim then truncate, so "  SELECT * FROM Orders" with a limit of 10 becomes "SELECT *
			// F".
			tabKey = tabRename.Substring(0, Math.Min(tabRename.Length, C12EdPlusSettings.GetInstance().AutoRenameTabsTakeFirstNChars));

			viewFrame.Title = tabKey;
			viewFrame.AnnotatedTitle = tabKey;
			EdPlusFeatures.SetWindowFrameName(windowFrame, tabKey);
			return;
		}

		int startAt = 1;
		if (C12EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptCharsNextLine == 0)
		{
			editPoint.StartOfDocument();
		}
		else
		{
			editPoint.LineDown(1);
			startAt = editPoint.Line;
		}

		var endAt = Math.Min(doc.EndPoint.Line, 101);
		for (int i = startAt; i <= endAt; i++)
		{
			tabRename = editPoint.GetText(editPoint.LineLength);
			// Blank or whitespace-only lines are stepped over, and the first line with text wins.
			if (string.IsNullOrWhiteSpace(tabRename))
			{
				editPoint.LineDown(1);
				continue;
			}
			tabRename = tabRename.Trim();
			tabKey = tabRename.Substring(0, Math.Min(tabRename.Length, C12EdPlusSettings.GetInstance().AutoRenameTabsTakeFirstNChars));

			viewFrame.Title = tabKey;
			viewFrame.AnnotatedTitle = tabKey;
			EdPlusFeatures.SetWindowFrameName(windowFrame, tabKey);
			return;
		}
	}

	internal void AutoRenameTabsFromRegex()
	{
		var showModal = C12EdPlusSettings.GetInstance().Enabled &&
		                C12EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptChars &&
		                C12EdPlusSettings.GetInstance().AutoRenameTabsChoice == 1;

		if (!showModal) return;

		if (Host.Editor.TitleControl.Tag != null) return;

		var doc = C12Link.GetTextDocument(Host.Application.ActiveWindow);
		if (doc == null)
		{
			return;
		}
		View currentView = ViewManager.Instance.ActiveView; // ActiveView may change over time
		if (currentView == null)
		{
			return;
		}
		WindowFrameTitle viewFrame = currentView.Title as WindowFrameTitle;
		WindowFrame windowFrame = Host.Editor.CurrentFrame as WindowFrame;

		string tabKey = "";
		string tabRename = "";

		// The pattern comes straight from settings and is matched case-insensitively.
		Regex regex = new Regex(C12EdPlusSettings.GetInstance().AutoRenameTabsRegex, RegexOptions.IgnoreCase);

		EditPoint startDoc = doc.StartPoint.CreateEditPoint();
		EditPoint startSearch = doc.StartPoint.CreateEditPoint();
		startSearch.LineDown(C12EdPlusSettings.GetInstance().AutoRenameTabsRegexTopLinesRange + 1);
		string lines = startDoc.GetText(startSearch);

		// Only the first match in that block is used.
		var matches = regex.Match(lines);

		if (!matches.Success)
		{
			return;
		}

		// Line breaks are removed because a match can span several lines, and a title must be a
		// single line.
		tabRename = matches.Value.Replace("\r", "").Replace("\n", "");

		tabKey = tabRename.Substring(0, Math.Min(tabRename.Length, C12EdPlusSettings.GetInstance().AutoRenameTabsTakeFirstNChars));

		viewFrame.Title = tabKey;
		viewFrame.AnnotatedTitle = tabKey;
		EdPlusFeatures.SetWindowFrameName(windowFrame, tabKey);
	}

	/// <summary>
	/// Returns true for every window regardless of what ApplyToTab does, so the click handler
	/// always reports success.
	/// </summary>
	private bool ApplyToAllTabs()
	{
		foreach (Window window in Host.Application.Windows)
		{
			ApplyToTab(window);
		}
		return true;
	}

	private bool ApplyToActiveTab()
	{
		ApplyToTab(Host.Application.ActiveWindow);
		return true;
	}
}
