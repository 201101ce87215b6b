using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The search form's highlighter (the grids whose cells the search selected; Reset clears them) and its help link.
/// </summary>
internal sealed partial class SearchForm2
{
    private readonly GridHighlighter highlighter = new GridHighlighter();

    public GridHighlighter Highlighter
    {
        get { return highlighter; }
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        MessageBox.Show(this,
            "NameOnly: column names that contain the text." + System.Environment.NewLine +
            "Decent: cells that contain the text (any case)." + System.Environment.NewLine +
            "DecentPlus: cells that match the text with % and _ wildcards." + System.Environment.NewLine +
            "Text: cells that match the text as a regular expression." + System.Environment.NewLine +
            "Exact: cells equal to the text.",
            "Search Multi", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>The grids a search selected cells in.</summary>
    internal sealed class GridHighlighter
    {
        private readonly List<GridControl> grids = new List<GridControl>();

        public void Highlight(GridControl grid, BlockOfCells cell)
        {
            if (!grids.Contains(grid))
            {
                grids.Add(grid);
            }
            grid.SelectCells(cell);
        }

        public void Reset()
        {
            foreach (GridControl grid in grids)
            {
                grid.SelectCells();
            }
            grids.Clear();
        }
    }
}
