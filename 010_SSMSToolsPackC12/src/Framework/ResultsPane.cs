using System.Collections.Generic;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The results pane of the active query window as the packs name it: attach to the window, then read its grids.
/// </summary>
public class C12ResultsPane
{
    private readonly C12Host host;
    private SqlScriptEditorControl attached;
    private readonly HashSet<GridControl> shown = new HashSet<GridControl>();
    private EnvDTE.CommandEvents executeEvents;

    public C12ResultsPane(C12Host host)
    {
        this.host = host;
    }

    /// <summary>After each execution, the new grids of the active query window are announced as shown.</summary>
    public void WatchExecutions()
    {
        executeEvents = host.QueryExecuteEvents();
        executeEvents.AfterExecute += (guid, id, customIn, customOut) =>
        {
            SqlScriptEditorControl editor = host.Editor.ActiveEditor;
            if (editor == null)
            {
                return;
            }
            foreach (GridControl grid in new List<GridControl>(editor.Grids))
            {
                if (shown.Add(grid))
                {
                    OnGridShown(grid);
                }
            }
        };
    }

    /// <summary>Raised with the grid when a results grid is shown in a query window.</summary>
    public event System.EventHandler GridShown;

    /// <summary>Raised with the grid when a results grid is destroyed.</summary>
    public event System.EventHandler GridDestroyed;

    /// <summary>The query window's results pane shows a grid (SSMS calls it when a result set arrives).</summary>
    public void OnGridShown(GridControl grid)
    {
        GridShown?.Invoke(grid, System.EventArgs.Empty);
    }

    public void OnGridDestroyed(GridControl grid)
    {
        GridDestroyed?.Invoke(grid, System.EventArgs.Empty);
    }

    /// <summary>Takes the active query window's results (the packs call it before they read the grids).</summary>
    public void AttachToQueryWindow()
    {
        attached = host.Editor.ActiveEditor;
    }

    public void a()
    {
        AttachToQueryWindow();
    }

    public void UpdateDocument()
    {
        AttachToQueryWindow();
    }

    public GridView Display { get { return new GridView(attached); } }
    public GridView QueryResultsControl { get { return new GridView(attached); } }
    public GridView c { get { return new GridView(attached); } }
}

/// <summary>
/// The grids of one query window's results.
/// </summary>
public class GridView
{
    private readonly SqlScriptEditorControl editor;

    public GridView(SqlScriptEditorControl editor)
    {
        this.editor = editor;
    }

    public IList<GridControl> Grids
    {
        get { return editor == null ? new List<GridControl>() : editor.Grids; }
    }

    public IList<GridControl> c { get { return Grids; } }
    public GridView ActiveGridContainer { get { return this; } }
    public GridView ResultsView { get { return this; } }
    public GridView e { get { return this; } }
}
