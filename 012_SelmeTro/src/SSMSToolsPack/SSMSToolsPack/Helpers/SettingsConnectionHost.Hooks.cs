using EnvDTE;
using SSMSToolsPackFeatures.EdPlus;

/// <summary>
/// The third part of <see cref="SettingsConnectionHost"/>: the Editor Plus helpers are made when the add-in
/// starts and hooked to SSMS's Query.Execute command: before a query runs, the window's connection is noted and
/// its harmful statements are checked (the run is cancelled unless confirmed); after it ran, the start time is
/// shown, the tab renamed and the execution plan analyzer put above a plan.
/// </summary>
public partial class SettingsConnectionHost
{
	private CommandEvents _executeEvents;

	internal override void Attach()
	{
		_startTimeToolStripLabelName = "QueryStartTimeLabel";
		_wildcardCommandHandler = new WildcardCommandHandler();
		_wildcardCommandHandler.WatchTextViews(b.Dte);
		_findInObjectExplorerGate = new FindInObjectExplorerGate();
		string findShortcut = SelmeTroEdPlusSettings.GetInstance().FindInOEShortCut.Trim();
		if (findShortcut != "")
			b.Dte.Commands.Item(b.AddIn.ProgID + ".SelmeTro_SettingsConnectionHost_FindInObjectExplorer").Bindings = new object[] { "Text Editor::" + findShortcut };
		_rowFilters = new RowFilters();
		_tabManager = new SelmeTroTabManager();
		Command execute = b.Dte.Commands.Item("Query.Execute");
		_executeEvents = b.Dte.Events.get_CommandEvents(execute.Guid, execute.ID);
		_executeEvents.BeforeExecute += OnBeforeExecute;
		_executeEvents.AfterExecute += OnAfterExecute;
	}

	/// <summary>Find in Object Explorer (F12): when the active window is connected, the object named at the cursor is
	/// selected in Object Explorer by the add-in's navigation (the Editor Plus find command of ExplorerMenuCommands).</summary>
	private bool FindInObjectExplorer()
	{
		if (!_findInObjectExplorerGate.CanFindInActiveWindow())
			return false;
		b.Dte.ExecuteCommand(b.AddIn.ProgID + ".SSMSToolsPackFindInOE", "");
		return true;
	}

	private void OnBeforeExecute(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
	{
		object hierarchy = null;
		object view = null;
		bool defaultHandling = true;
		InitDatabaseColor(b.Dte.ActiveWindow?.Caption, id, ref hierarchy, ref view, ref defaultHandling);
		OnBeforeRowFilterCommand(b.Dte.ActiveWindow?.Caption, id, ref hierarchy, ref view, ref defaultHandling);
		cancelDefault = !defaultHandling;
	}

	private void OnAfterExecute(string guid, int id, object customIn, object customOut)
	{
		object hierarchy = null;
		object view = null;
		OnAfterExecuteQuery(b.Dte.ActiveWindow?.Caption, id, ref hierarchy, ref view);
		// The execution plan analyzer comes above the plan the query left (once a plan).
		var editor = b.SqlWindows.ActiveQueryControl as Microsoft.SqlServer.Management.UI.VSIntegration.Editors.SqlScriptEditorControl;
		if (editor != null && editor.PlanNodes.Count > 0 && SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance().Enabled
			&& !System.Linq.Enumerable.Any(System.Linq.Enumerable.OfType<LookupControl>(editor.PlanControl.Controls)))
		{
			new PlanNodePresenter(editor.PlanControl, editor.PlanNodes);
		}
	}
}
