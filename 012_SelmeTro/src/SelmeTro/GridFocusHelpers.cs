using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Moves the focus among the active query window's results grids: to the first grid, or on to the next one.
/// </summary>
internal sealed class GridFocusHelpers
{
    private readonly SelmeTroHost host;

    public GridFocusHelpers(SelmeTroHost host)
    {
        this.host = host;
    }

    // Focuses the first grid.
    public void a()
    {
        IList<GridControl> grids = host.QueryWindow.ResultsPane.Presenter.Grids;
        if (grids.Count > 0)
        {
            Focus(grids, grids[0]);
        }
    }

    // Focuses the grid after the focused one (the first after the last).
    public void b()
    {
        IList<GridControl> grids = host.QueryWindow.ResultsPane.Presenter.Grids;
        if (grids.Count == 0)
        {
            return;
        }
        GridControl focused = grids.FirstOrDefault(g => g.Focused);
        Focus(grids, grids[(grids.IndexOf(focused) + 1) % grids.Count]);
    }

    private static void Focus(IList<GridControl> grids, GridControl grid)
    {
        foreach (GridControl other in grids)
        {
            other.Focused = other == grid;
        }
        grid.Focus();
    }
}
