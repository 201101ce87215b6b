using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Aggregate and allow searching of <see cref="GridControl"/>s in a <see cref="TabPage"/>
/// </summary>
public class GridCellFinder
{
    public IList<GridControl> Grids
    {
        get => grids;
        private set => grids = value;
    }

    /// <summary>
    /// Grids is fixed at construction, so grids added to the page later are never searched.
    /// </summary>
    public GridCellFinder(TabPage page)
    {
        this.Page = page;

        this.Grids = ControlTree.a(this.Page).OfType<GridControl>().ToList();
    }

    public TabPage Page
    {
        get => page;
        private set => page = value;
    }

    /// <summary>
    /// Returns false when no undisposed grid in Grids has this handle. IsDisposed is tested before
    /// Handle because reading Handle on a disposed control throws. On success the grid's selection
    /// becomes this one block.
    /// </summary>
    public bool TrySelectBlock(IntPtr handle, BlockOfCells block)
    {
        GridControl grid = Grids
            .Where(control => !control.IsDisposed && (control.Handle == handle)).FirstOrDefault();

        if (grid == null)
        {
            return false;
        }

        BlockOfCellsCollection selection = new BlockOfCellsCollection();

        selection.Add(block);

        grid.SelectedCells = selection;

        grid.EnsureCellIsVisible(block.OriginalY, block.OriginalX);

        return true;
    }

    /// <summary>
    /// FlushDataStorage is not public, so it is reached by reflection. It runs for each grid before
    /// that grid's selection is cleared.
    /// </summary>
    public void ResetSelections()
    {
        foreach (var grid in Grids)
        {
            typeof(GridControl).GetMethod("FlushDataStorage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, null);

            /*
                On a rare bug when you:
                Search
                Manually edit a cell that has been highlighted
                Refresh the query
                Search

                We encounter "Collection was modified: enumeration operation may not execute."
                This is because Refresh does not reset SelectedCells, and the cached value of SelectedCells is the out of date highlighted cell.

                So if we just reset our selected cells to null upon refresh, we don't SelectedCells.Parent = this later which does `foreach (object allocation in this) allocation.SetParent(owner);`
                which will trigger the exception.
            */
            grid.SelectedCells = null;
        }
    }

    /// <summary>
    /// Returns (grid handle, block) pairs for every match, in grid order, then row, then column.
    /// Each grid's matches also become its selection. Column 0 is never examined.
    /// </summary>
    public IList<KeyValuePair<IntPtr, BlockOfCells>> CollectMatchingBlocks(string text, Phase mode, SearchFlags flags, bool selectionOnly)
    {
        IList<KeyValuePair<IntPtr, BlockOfCells>> matches = new List<KeyValuePair<IntPtr, BlockOfCells>>();

        foreach (var grid in Grids)
        {
            BlockOfCellsCollection found = new BlockOfCellsCollection();

            // Runs for every grid, even when the search below finds nothing or the grid is
            // skipped.
            typeof(GridControl).GetField(StringTable.fe(15333), BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(grid, new SolidBrush(Color.FromArgb(IntConstants.fi(168), IntConstants.fi(169), IntConstants.fi(168))));

            //Select the region of the grid that we plan to look for the substring
            var providerProperty = grid.GridStorage.GetType().GetProperty("m_dataProvider", BindingFlags.NonPublic | BindingFlags.Instance);

            // When the storage type has no m_dataProvider property, this grid is not searched and
            // found stays empty.
            if (providerProperty != null)
            {
                // Here each provider item stands for one column of row 0. The first item maps to
                // column 1, and column advances for every item, matched or not.
                if (flags == SearchFlags.b)
                {
                    System.Collections.IList items = providerProperty.GetValue(grid.GridStorage, null) as System.Collections.IList;

                    int column = 1;

                    foreach (object item in items)
                    {
                        var itemText = item.ToString();

                        if (MatchesText(itemText, text, mode))
                        {
                            BlockOfCells block = new BlockOfCells(0, column);

                            found.Add(block);
                            matches.Add(new KeyValuePair<IntPtr, BlockOfCells>(grid.Handle, block));
                        }

                        column++;
                    }
                }
                else
                {
                    List<int> columns = null;

                    // This must come before SelectedCells is replaced below, because it reads the
                    // current selection.
                    if (selectionOnly)
                    {
                        // Columns covered by the current selection. A block at X = 2 with Width =
                        // 3 adds columns 2, 3 and 4, and only those columns are scanned.
                        columns = grid.SelectedCells.OfType<BlockOfCells>().SelectMany(cell => Enumerable.Range(cell.X, cell.Width)).Distinct().ToList();
                    }

                    //Save the selected cells into our memory collection
                    try
                    {
                        // Assigns the still-empty collection, so the previous highlight is cleared
                        // before scanning starts.
                        grid.SelectedCells = found;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ShellServices.MainShellWindow, "Exception caught", "OriginalX - c", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Logger.LogError("An error occurred while trying to rehighlight cells.", ex.Message, ex);
                    }

                    //Select the region of the grid that we plan to look for the substring
                    var columnCount = grid.ColumnsNumber;

                    var rowCount = grid.GridStorage.NumRows();

                    long row = 0;

                    // Every row is scanned, but within each row only columns 1 through columnCount
                    // - 1.
                    while (row < rowCount)
                    {
                        for (var column = 1; column < columnCount; column++)
                        {
                            if (columns != null && !columns.Contains(column))
                            {
                                continue;
                            }

                            var cellText = grid.GridStorage.GetCellDataAsString(row, column);

                            if (MatchesText(cellText, text, mode))
                            {
                                var block = new BlockOfCells(row, column);

                                found.Add(block);
                                matches.Add(new KeyValuePair<IntPtr, BlockOfCells>(grid.Handle, block));
                            }
                        }

                        row++;
                    }
                }
            }

            // With no matches, this grid's selection is not touched again here.
            if (found.Count > 0)
            {
                //Save the selected cells into our memory collection
                try
                {
                    grid.SelectedCells = found;

                    /*
                        The below fails when there are highlighted boxes, but you've manually changed the contents of a cell, and focus is somewhere else.
                        Accessing found[0].OriginalY throws an exception
                    */

                    grid.EnsureCellIsVisible(found[0].OriginalY, found[0].OriginalX);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ShellServices.MainShellWindow, "Exception caught", "OriginalX - c", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.LogError("An error occurred while trying to rehighlight or select cells.", ex.Message, ex);
                }
            }
        }

        return matches;
    }

    /// <summary>
    /// All modes compare case-insensitively using the current culture. Phase.Sixth treats
    /// searchText as a regular expression and returns false for an invalid pattern. Any unlisted
    /// Phase returns false.
    /// </summary>
    public bool MatchesText(string value, string searchText, Phase mode)
    {
        switch (mode)
        {
            case Phase.Second:

                return value.IndexOf(searchText, 0, StringComparison.CurrentCultureIgnoreCase) >= 0;

            case Phase.Fourth:

                return value.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase);

            case Phase.Fifth:

                return value.EndsWith(searchText, StringComparison.CurrentCultureIgnoreCase);

            case Phase.Third:

                return value.Equals(searchText, StringComparison.CurrentCultureIgnoreCase);

            case Phase.Sixth:

                try
                {
                    return System.Text.RegularExpressions.Regex.IsMatch(value, searchText, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                catch (ArgumentException)
                {
                    return false;
                }
        }

        return false;
    }

    IList<GridControl> grids;
	TabPage page;
}
