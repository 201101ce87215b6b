using System.Collections.Generic;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Static access to the active query window: the window itself, its editor (whose updates are suspended while a script
/// is inserted; one switch under the three names the callers use) and the grids of its results pane.
/// </summary>
internal static class ConnectionScope
{
    public static ConnectionScope.Finder Instance { get; } = new Finder();

    public static EditorState Editor { get; } = new EditorState();

    public static EditorState ac => Editor;

    public static ResultsAccess Results { get; } = new ResultsAccess();

    public static ResultsAccess ActiveWindow => Results;

    internal sealed class Finder
    {
        public Window FindMainWindow()
        {
            return C13Host.Current.DTE2.ActiveWindow?.Document == null ? null : C13Host.Current.DTE2.ActiveWindow;
        }
    }

    internal sealed class EditorState
    {
        public bool Editable { get; private set; } = true;

        public bool Redraw { get; private set; } = true;

        public void SetEditState(bool editable, bool redraw)
        {
            Editable = editable;
            Redraw = redraw;
        }

        public void EnableUpdates(bool editable, bool redraw)
        {
            SetEditState(editable, redraw);
        }

        public void d(bool editable, bool redraw)
        {
            SetEditState(editable, redraw);
        }
    }

    internal sealed class ResultsAccess
    {
        private IList<GridControl> grids = new List<GridControl>();

        public ResultsAccess Window => this;

        public ResultsAccess ResultsPane => this;

        public ResultsAccess GridContainer => this;

        public IList<GridControl> Grids => grids;

        public IList<GridControl> GridControls => grids;

        /// <summary>Reads the grids of the active query window's results pane again.</summary>
        public void Refresh()
        {
            grids = QueryWindow.Active?.Grids ?? new List<GridControl>();
        }
    }
}
