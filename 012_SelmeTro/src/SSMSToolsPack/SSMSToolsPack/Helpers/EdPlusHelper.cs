/*
 * Links SQL editor window events to the EdPlus settings. When a window opens it records the
 * current server and database; a row-filter command shows a filter dialog; after a query runs it
 * updates a start-time label on the status strip and renames the tab. All behavior reads the
 * singleton settings from GetInstance, and several handlers return early when Enabled is false.
 * Static helpers set frame captions and move document tabs.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.EdPlus;
using Task = System.Threading.Tasks.Task;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class SettingsConnectionHost : Quadruple
{
	private string _startTimeToolStripLabelName;
	private WildcardCommandHandler _wildcardCommandHandler;
	private FindInObjectExplorerGate _findInObjectExplorerGate;
	private RowFilters _rowFilters;
	private ResourceInitializer _resourceInitializer;
	private SelmeTroTabManager _tabManager;
	private SettingsInitializer _settingsInitializer;
	private ConnectionTarget _connectionTarget;

	static SettingsConnectionHost()
	{
		// A static constructor runs once, before the type is first used, so this context entry is
		// in place before any instance reads the settings.
		SelmeTroEdPlusSettings.GetInstance().Context["FreeCodeEditorUi"] = "7";
	}

	public override ApplicationSettingsBase CurrentSettings
	{
		get { return SelmeTroEdPlusSettings.GetInstance(); }
	}

	private bool IsActiveVersion(IVsTextView pView)
	{
		return Host.LineNumbers.IsActiveVersion(pView);
	}

	private bool ShouldProcessCopy(IVsTextView pView)
	{
		return Host.LineNumbers.ShouldProcessCopy(pView);
	}

	private void InitDatabaseColor(string windowCaption, int dte2ClassId, ref object pHierarchy, ref object pVsTextView, ref bool pfDefaultHandling)
	{
		if (!SelmeTroEdPlusSettings.GetInstance().Enabled || !SelmeTroEdPlusSettings.GetInstance().SwitchDbAutomatically) return;

		// The target is cleared first, so a window with no connection or no database name leaves
		// null rather than the previous window's server and database.
		_connectionTarget = null;
		var info = Host.SqlWindows.CurrentConnection;
		if (info == null) return;
		var database = UIConnectionInfoUtil.GetDatabaseName(info);
		if (string.IsNullOrEmpty(database)) return;
		_connectionTarget = new ConnectionTarget {ServerName = info.ServerName, DatabaseName = database};
	}

	private bool ShowConnectionDialog()
	{
		using (var dialog = new ConnectionDialog())
		{
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				var shouldFormat = WindowColorizer.ShouldFormatText();
				// Apply gets shouldFormat and its negation, so exactly one of the two flags is
				// true.
				Host.TextFormatting.Apply(shouldFormat, !shouldFormat);
			}
		}
		// Returns true whether the dialog was confirmed or cancelled.
		return true;
	}

	private void OnBeforeRowFilterCommand(string caption, int dte2ClassId, ref object pHierarchy, ref object pVsTextView, ref bool pfDefaultHandling)
	{
		if (!SelmeTroEdPlusSettings.GetInstance().Enabled) return;
		// The dialog's result from Show decides whether the default command handling still runs.
		pfDefaultHandling = _rowFilters.Show();
	}

	private void OnAfterExecuteQuery(string caption, int dte2ClassId, ref object pHierarchy, ref object pVsTextView)
	{
		ShowStartTime();
		// A choice of 0 renames from the first line; any other value uses the regex rename.
		if (SelmeTroEdPlusSettings.GetInstance().AutoRenameTabsChoice == 0)
			_tabManager.ApplyAutoRenameFromFirstLine();
		else
			_tabManager.ApplyRegexTabRename();
	}

	private void ShowStartTime()
	{
		if (!SelmeTroEdPlusSettings.GetInstance().Enabled) return;
		var uiShell = Host.SqlWindows.StatusStrip;
		if (uiShell == null) return;
		var text = "Query start: ";
		// A value of 0 removes the label. A value of 1 shows only the time, as in 14-05-09. Any
		// other value shows the full default DateTime text.
		if (SelmeTroEdPlusSettings.GetInstance().ShowStartTime == 0)
		{
			if (uiShell.Items.ContainsKey(_startTimeToolStripLabelName))
				uiShell.Items.RemoveByKey(_startTimeToolStripLabelName);
			return;
		}
		text = SelmeTroEdPlusSettings.GetInstance().ShowStartTime == 1
					? $"{text}{DateTime.Now:HH-mm-ss}"
					: $"{text}{DateTime.Now}";
		// Looking the label up by name means repeated queries update one label instead of adding
		// more.
		if (uiShell.Items.ContainsKey(_startTimeToolStripLabelName))
		{
			uiShell.Items[_startTimeToolStripLabelName].Text = text;
			return;
		}
		var item = new ToolStripStatusLabel
		{
			Name = _startTimeToolStripLabelName,
			Text = text
		};
		// Index 1 places the label after the first item. The strip must already hold at least one
		// item, or Insert throws ArgumentOutOfRangeException.
		uiShell.Items.Insert(1, item);
	}

	public static void SetWindowCaption(WindowFrame frame, string ext)
	{
		// A null frame is ignored.
		if (frame != null)
			frame.OverrideCaption = ext;
	}

	public static void MoveDocumentTab(ViewElement viewElement, int steps )
		=> DockOperations.MoveTab(viewElement, steps, true);

	/// <summary>
	/// Holds the server and database that InitDatabaseColor captured; both fields start as empty
	/// strings.
	/// </summary>
	private class ConnectionTarget
	{
		public string ServerName = "";
		public string DatabaseName = "";
	}
}
