/*
 * Adds tab commands to the partial TabManager class for the IDE's document windows: picking a
 * window by caption, sorting editor tabs, renaming a tab by hand or from script text, and closing
 * windows. The search, sort and rename routines stop at once while the EdPlus settings are
 * disabled. The sort routine gathers qualifying editor windows with their connection info, orders
 * them with expression-tree keys from GetColumnExpression, then moves their frames in the dock. A
 * manual rename stores the new name in the editor control's Tag, and both auto-rename routines
 * skip any tab whose Tag is set, so they never overwrite a name the user chose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.Shell.Interop;

using EnvDTE;

using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class TabManager
	{

	/// <summary>
	/// Returns true only when a window was activated; it returns false when the feature is
	/// disabled, the dialog is cancelled or no window has the chosen caption.
	/// </summary>
	private bool gen_UpdateGUI_ED_SearchForWindow()
		{
		string searchFor;

		if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().Enabled == false)
			{
			return false;
			}

		// Windows whose Kind equals a table string, under a comparison mode also read from the
		// table, are left out; the list is kept so the caption picked in the dialog can be mapped
		// back to its window.
		List<EnvDTE.Window> windows = ShellServices.Host.DTE.Windows.OfType<EnvDTE.Window>().Where(w => !w.Kind.Equals(StringTable.GetString(81989), (StringComparison)TableAccessor.IntAt(22))).ToList();
		searchFor = ShellServices.Host.DTE.ActiveWindow.Caption;

		using (var instance = new SearchDialog2(windows.Select(w => w.Caption).ToList(), searchFor))
			{
			// Places the dialog 68 px left of the cursor and 184 px above it; for a cursor at
			// (500, 400) the dialog opens at (432, 216).
			System.Drawing.Point formLocation = new System.Drawing.Point(Cursor.Position.X - 68, Cursor.Position.Y - 40 - 144);
			instance.Location = formLocation;
			if (instance.ShowDialog(Explorer.MainWindow) != DialogResult.OK) return false;

			searchFor = instance.GetFilterText();
			}

		// Exact, case-sensitive caption match; if two windows share a caption, the first in the
		// list is activated.
		EnvDTE.Window ideWindowObject = windows.FirstOrDefault(a => a.Caption == searchFor);

		if (ideWindowObject == null)
			return false;

		// activate it
		ideWindowObject.Activate();
			return true;
		}





	/// <summary>
	/// Reorders the editor tabs by the three keys in TabSortingOrder, then selects again the view
	/// that was active before the moves; returns false only when the feature is disabled.
	/// </summary>
	private bool UpdateGUI_ED_QuickSearchTabs()
		{
		if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().Enabled == false)
			return false;

			// get the current view
			Microsoft.VisualStudio.PlatformUI.Shell.View currentView = ViewManager.Instance.ActiveView;

			List<EnvDTE.Window> windows;
			List<TabItemData> tabs = new List<TabItemData>();

			// Here, unlike the search command, only windows whose Kind equals the table string are
			// kept.
			windows = ShellServices.Host.DTE.Windows.OfType<EnvDTE.Window>().Where(w => w.Kind.Equals(StringTable.GetString(81992), (StringComparison)TableAccessor.IntAt(22))).ToList();

			foreach (EnvDTE.Window window in windows)
				{
				// Windows without a TextDocument, or whose language matches neither of the two
				// table strings, are skipped.
				TextDocument textDoc = Explorer.First(window);
				if (textDoc == null)
					continue;

				if (!textDoc.Language.Equals(StringTable.GetString(81969), (StringComparison)TableAccessor.IntAt(22))
					&& !textDoc.Language.Equals(StringTable.GetString(81973), (StringComparison)TableAccessor.IntAt(22)))
					continue;

				IVsWindowFrame frame = ShellServices.Editor.GetFrame(window);
				UIConnectionInfo connectionInfo = ShellServices.Editor.GetConnectionInfo(frame);

				// Only WindowFrame frames give a FrameView that DockOperations can move, so other
				// frames are skipped.
				if (frame is WindowFrame)
					tabs.Add(new TabItemData() { Title = window.Caption, ConnectionInfo = connectionInfo, Element = ((WindowFrame)frame).FrameView });
				}


			// Each comma-separated entry is cut at a separator character from the table and only
			// its first part is kept, leaving just the key names that GetColumnExpression compares
			// against.
			List<string> tabSortingOrder = SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().TabSortingOrder.Split(',').Select(s => s.Split((char)TableAccessor.IntAt(352)).First()).ToList();

			tabs = ApplyTabSorting(tabs.AsQueryable(), tabSortingOrder);

			// Walking backwards and moving each tab to index 0 leaves them in sorted order: for
			// sorted A, B, C, moving C, then B, then A gives A, B, C at the front.
			for (int i = tabs.Count - 1; i >= 0; i--)
				{
				DockOperations.MoveTab(tabs[i].Element, 0, true); 

				}



			// Moving tabs can change which one is selected, so the view captured before the moves
			// is selected again.
			currentView.Parent.SelectedElement = currentView;

			return true;
		}

	/// <summary>
	/// Needs at least three entries in tabSortingOrder, since indexes 0 to 2 are read; the first
	/// key sorts, the other two break ties.
	/// </summary>
	private List<TabItemData> ApplyTabSorting(IQueryable<TabItemData> q, IList<string> tabSortingOrder)
		{

		var exp1 = GetColumnExpression(tabSortingOrder[0]);
		var exp2 = GetColumnExpression(tabSortingOrder[1]);
		var exp3 = GetColumnExpression(tabSortingOrder[2]);

		var expFinal1 = q
			.OrderBy(exp1)
			.ThenBy(exp2)
			.ThenBy(exp3);

		List<TabItemData> tabs = expFinal1.ToList();
		return tabs;
		}

	/// <summary>
	/// Returns an expression tree rather than a delegate because Queryable.OrderBy and ThenBy take
	/// expressions; an unrecognised column name falls through to the server-name key.
	/// </summary>
	private System.Linq.Expressions.Expression<Func<TabItemData, string>> GetColumnExpression(string column)
		{

		if (column == EdPlusSettings.Order_ConnectDb)
			{
			var p = System.Linq.Expressions.Expression.Parameter(typeof(TabItemData), "p");

			// A null ConnectionInfo yields an empty string, so tabs without a connection get the
			// key "" and sort before connected ones instead of failing in GetDatabaseName.
			var expression = System.Linq.Expressions.Expression.Condition(
			System.Linq.Expressions.Expression.Equal(
				System.Linq.Expressions.Expression.Field(p, typeof(TabItemData).GetField(nameof(TabItemData.ConnectionInfo))), 
				System.Linq.Expressions.Expression.Constant(null, typeof(UIConnectionInfo))
				), 
			System.Linq.Expressions.Expression.Constant("", typeof(String)), 
			System.Linq.Expressions.Expression.Call(null, 
				typeof(UIConnectionInfoUtil).GetMethod("GetDatabaseName", new[] { typeof(UIConnectionInfo) }), 
				System.Linq.Expressions.Expression.Field(p, typeof(TabItemData).GetField(nameof(TabItemData.ConnectionInfo)))
				)
			);
			return System.Linq.Expressions.Expression.Lambda<Func<TabItemData, string>>(expression, p);
			}

		if (column == EdPlusSettings.Order_TabName)
			{
			var p = System.Linq.Expressions.Expression.Parameter(typeof(TabItemData), "p");
			System.Linq.Expressions.MemberExpression accessExpression = System.Linq.Expressions.Expression.Field(p, typeof(TabItemData).GetField(nameof(TabItemData.Title)));
			return System.Linq.Expressions.Expression.Lambda<Func<TabItemData, string>>(accessExpression, p);
			}


			{
			// Same null guard as the database key, but reads the connection's ServerName property.
			var p = System.Linq.Expressions.Expression.Parameter(typeof(TabItemData), "p");

			var expression = System.Linq.Expressions.Expression.Condition(
				System.Linq.Expressions.Expression.Equal(
					System.Linq.Expressions.Expression.Field(p, typeof(TabItemData).GetField(nameof(TabItemData.ConnectionInfo))), 
					System.Linq.Expressions.Expression.Constant(null, typeof(UIConnectionInfo))
				    ),
				System.Linq.Expressions.Expression.Constant("", typeof(String)), 
				System.Linq.Expressions.Expression.Property(
					System.Linq.Expressions.Expression.Field(p, typeof(TabItemData).GetField(nameof(TabItemData.ConnectionInfo))), 
					typeof(UIConnectionInfo).GetProperty("ServerName")
					)
				);
			return System.Linq.Expressions.Expression.Lambda<Func<TabItemData, string>>(expression, p);
			}
		}






	/// <summary>
	/// Asks for a new title for the active tab and returns true after applying it; cancelling,
	/// keeping the old title or entering only whitespace returns false with nothing changed.
	/// </summary>
	private bool UpdateGUI_ED_RenameTabWindow()
		{
		string annotatedTitle;
		Microsoft.VisualStudio.PlatformUI.Shell.View currentView;

		if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().Enabled == false)
			return false;

			currentView = ViewManager.Instance.ActiveView;
			if (currentView == null)
				return false;

			var frameTitle = currentView.Title as Microsoft.VisualStudio.Platform.WindowManagement.WindowFrameTitle;

			annotatedTitle = frameTitle.Title;

			// titles of the other tabs in the current group
			var allTabNames = currentView.Parent.VisibleChildren.OfType<Microsoft.VisualStudio.PlatformUI.Shell.View>().Where(c => c != currentView).Select(c => c.Title.ToString()).ToList();

			// The other tab titles are passed to the dialog together with the current title.
			var instance = new EntryDialog(annotatedTitle, allTabNames);

			try
				{
				System.Drawing.Point formLocation = new System.Drawing.Point(Cursor.Position.X - 68, Cursor.Position.Y - 40 - 144);
				instance.Location = formLocation;
				if (instance.ShowDialog(Explorer.MainWindow) != DialogResult.OK) return false;


				// An unchanged or blank name is ignored.
				if (instance.InputText == annotatedTitle || string.IsNullOrWhiteSpace(instance.InputText)) return false;


				frameTitle.AnnotatedTitle = instance.InputText;
				frameTitle.Title = instance.InputText;

				// Marks the tab as renamed by hand; AutoRenameFromScript and AutoRenameFromRegex
				// return early when this Tag is set.
				Control editorControl = ShellServices.Editor.CurrentControl;
				if (editorControl != null)
					editorControl.Tag = instance.InputText;

				EditorSessionHooks.SetWindowCaption(ShellServices.Editor.CurrentFrame as WindowFrame, instance.InputText);
				}
				finally
				{
					if (instance != null)
						instance.Dispose();
				}


			return true;
		}

	/// <summary>
	/// Titles the active tab with the first non-blank script line found from the configured start
	/// line, trimmed and cut to AutoRenameTabsTakeFirstNChars characters; it runs only when the
	/// feature, auto-rename and the ScriptFirstLines choice are all enabled.
	/// </summary>
	internal void AutoRenameFromScript()
		{
		string newTabTitle = "";
		string text = "";
		WindowFrame windowFrame;
		Microsoft.VisualStudio.PlatformUI.Shell.View currentView;

		if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().Enabled == false)
			return;

		if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptChars == false)
			return;


		if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsChoice != EdPlusSettings.AutoRenameTabsChoice_Choices.ScriptFirstLines)
			return;

		// if the tab was already renamed then don't rename it automatically
		if (ShellServices.Editor.CurrentControl.Tag != null)
			return;

			var textDoc  = Explorer.First(ShellServices.Dte.ActiveWindow);
			if (textDoc == null) 
				return;

			// get the current view
			currentView = ViewManager.Instance.ActiveView;
			if (currentView == null)
				return;

			var frameTitle = currentView.Title as WindowFrameTitle;

			windowFrame = ShellServices.Editor.CurrentFrame as WindowFrame;
			var startPoint = textDoc.StartPoint.CreateEditPoint();

			// A start line past the end of the document leaves the title unchanged.
			if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptCharsLineStart > textDoc.EndPoint.Line) return;
			// Offset 1 puts the edit point at the start of the configured line, so
			// GetText(LineLength) reads that whole line.
			startPoint.MoveToLineAndOffset(SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptCharsLineStart, 1);

			text = startPoint.GetText(startPoint.LineLength);

			if (!String.IsNullOrWhiteSpace(text)) 
				{
				text = text.Trim();
				// With a limit of 10, the line "  SELECT * FROM Orders  " becomes "SELECT * F".
				newTabTitle = text.Substring(0, Math.Min(text.Length, SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsTakeFirstNChars));
				frameTitle.AnnotatedTitle = newTabTitle;
				frameTitle.Title = newTabTitle;
				EditorSessionHooks.SetWindowCaption(windowFrame, newTabTitle);
				return;
				}

			// the start line is blank so look for the first line that isn't
			var iLineMin = 1;
			if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptCharsNextLine == false)
				{
				startPoint.StartOfDocument();
				}
			else
				{
				startPoint.LineDown(1);
				iLineMin = startPoint.Line;
				}

				var iLineMax = Math.Min(textDoc.EndPoint.Line, 65);
				for (int i=iLineMin; i <= iLineMax; i++)
					{
					text = startPoint.GetText(startPoint.LineLength);

					// if it's blank just skip it
					if (String.IsNullOrWhiteSpace(text)) 
						{
						startPoint.LineDown(1);
						continue;
						}


					text = text.Trim();
					newTabTitle = text.Substring(0, Math.Min(text.Length, SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsTakeFirstNChars));
					frameTitle.AnnotatedTitle = newTabTitle;
					frameTitle.Title = newTabTitle;
					EditorSessionHooks.SetWindowCaption(windowFrame, newTabTitle);	
					break;
					}
		}

	/// <summary>
	/// Titles the active tab with the first match of the configured regex in the top lines of the
	/// script; it runs only under the RegEx choice and only for tabs not renamed by hand.
	/// </summary>
	internal void AutoRenameFromRegex()
		{
		string newTabTitle = "";
		WindowFrame windowFrame;
		Microsoft.VisualStudio.PlatformUI.Shell.View currentView;

		if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().Enabled == false)
			return;

		if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsToFirstNScriptChars == false)
			return;


		if (SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsChoice != EdPlusSettings.AutoRenameTabsChoice_Choices.RegEx)
			return;


		// if the tab was already renamed then don't rename it automatically
		if (ShellServices.Editor.CurrentControl.Tag != null)
			return;

			var textDoc  = Explorer.First(ShellServices.Dte.ActiveWindow);
			if (textDoc == null) 
				return;

			// get the current view
			currentView = ViewManager.Instance.ActiveView;
			if (currentView == null)
				return;

			var frameTitle = currentView.Title as WindowFrameTitle;


			// Matching ignores case.
			Regex reg = new Regex(SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsRegex, RegexOptions.IgnoreCase);
			var startPoint = textDoc.StartPoint.CreateEditPoint();
		    var endPoint = textDoc.StartPoint.CreateEditPoint();
				endPoint.LineDown(SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsRegexTopLinesRange+1);
			var text = startPoint.GetText(endPoint);

			Match m = reg.Match(text);
			if (m.Success == false)
				return;


					// Line breaks are removed so a match spanning several lines still gives a
					// one-line title, which is then cut to the configured length.
					newTabTitle = m.Value.Replace("\r", "").Replace("\n","");



					newTabTitle = newTabTitle.Substring(0, Math.Min(newTabTitle.Length, SSMSToolsPackFeatures.EdPlus.EdPlusSettings.GetInstance().AutoRenameTabsTakeFirstNChars));
					frameTitle.AnnotatedTitle = newTabTitle;
					frameTitle.Title = newTabTitle;
					windowFrame = ShellServices.Editor.CurrentFrame as WindowFrame;
					EditorSessionHooks.SetWindowCaption(windowFrame, newTabTitle);	
		}

	/// <summary>
	/// Passes every window in the DTE Windows collection to CloseCurrentWindowIfNotVisible and
	/// always returns true.
	/// </summary>
	private bool gen_UpdateGUI_ED_CloseAllWindows()
		{

		foreach (EnvDTE.Window window in ShellServices.Dte.Windows)
			{
				CloseCurrentWindowIfNotVisible(window);
			}

		return true;
		}

	/// <summary>
	/// Does the same for the active window alone, always returning true.
	/// </summary>
	private bool gen_UpdateGUI_ED_CloseActiveWindow()
		{
			CloseCurrentWindowIfNotVisible(ShellServices.Dte.ActiveWindow);
			return true;

		}
	}
