using System;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The other half of <see cref="SearchPageController"/>: moves to the next or previous found cell and makes it
/// the current cell of its grid.
/// </summary>
public partial class SearchPageController
{
    private void OnFindNext(object sender, EventArgs e) => MoveTo(sender as ResultsSearchDialog, currentIndex + 1);

    private void OnFindPrevious(object sender, EventArgs e) => MoveTo(sender as ResultsSearchDialog, currentIndex - 1);

    private void MoveTo(ResultsSearchDialog dialog, int index)
    {
        if (searchResults == null || index < 0 || index >= searchResults.Count)
        {
            return;
        }
        currentIndex = index;
        var found = searchResults[index];
        GridControl grid = Host.ResultHighlighter.CurrentWindow?.ResultsPane.Grids.FirstOrDefault(g => g.Handle == found.Key);
        grid?.SetCurrentCell(found.Value.Y, found.Value.X);
        dialog?.SetCurrentPosition(index + 1);
        dialog?.UpdateNavigation();
    }
}
