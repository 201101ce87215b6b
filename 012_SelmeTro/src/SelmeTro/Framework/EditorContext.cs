using System.Collections.Generic;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The active query window as the grid commands see it: its results grids (<see cref="ResultsGridHost"/>, reached
/// as Connect()/Container.Results.GridControls and under the short names a()/c.e.c), the editor redraw switch
/// (<see cref="EditorRedrawGuard"/>) and the window itself (<see cref="z"/>).
/// </summary>
internal static class EditorContext
{
    public static readonly GridHost ResultsGridHost = new GridHost();

    public static readonly RedrawGuard EditorRedrawGuard = new RedrawGuard();

    public static readonly WindowSource z = new WindowSource();

    internal static SqlScriptEditorControl ActiveEditor => SelmeTroHost.Current?.Dte.ActiveWindow?.Object as SqlScriptEditorControl;

    internal sealed class GridHost
    {
        private readonly GridContainer container = new GridContainer();

        public GridContainer Container => container;

        public GridContainer c => container;

        public void Connect()
        {
            SqlScriptEditorControl editor = ActiveEditor;
            container.Results.GridControls = editor == null ? new List<GridControl>() : (IList<GridControl>)editor.Grids;
        }

        public void a() => Connect();
    }

    internal sealed class GridContainer
    {
        public GridResults Results { get; } = new GridResults();

        public GridResults e => Results;
    }

    internal sealed class GridResults
    {
        /// <summary>The grids of the window found by the last <see cref="GridHost.Connect"/>.</summary>
        public IList<GridControl> GridControls { get; set; } = new List<GridControl>();

        public IList<GridControl> c => GridControls;
    }

    internal sealed class RedrawGuard
    {
        /// <summary>False while an editor update is under way (the text view is not redrawn).</summary>
        public bool Redraw { get; private set; } = true;

        public void SetRedraw(bool redraw, bool refresh)
        {
            Redraw = redraw;
        }

        public void e(bool redraw, bool refresh) => SetRedraw(redraw, refresh);
    }

    internal sealed class WindowSource
    {
        public Window n() => SelmeTroHost.Current?.Dte.ActiveWindow;
    }
}
