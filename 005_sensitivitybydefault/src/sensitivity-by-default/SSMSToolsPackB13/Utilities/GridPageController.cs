/*
 * Searches the result grids on one tab page for text and selects the matching cells. The
 * constructor takes the page's GridControl instances once. FindMatchingBlocks scans each grid's
 * headers or data cells through MatchesText, selects that grid's matches and scrolls to the first
 * one. It returns each match paired with its grid's window handle, which SelectBlockInGrid later
 * uses to find the grid again. Several steps reach private members of GridControl and its storage
 * by reflection.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public class GridPageController
{
    public IList<GridControl> GridControls { get; private set; }
    public TabPage Page { get; private set; }

    public GridPageController(TabPage tabPage)
    {
        Page = tabPage;
        GridControls = ControlCollector.AllControlsOf(Page).OfType<GridControl>().ToList();
    }

    public bool SelectBlockInGrid(IntPtr handle, BlockOfCells blockOfCell)
    {
        GridControl curGrid = null;
        // Disposed grids are filtered out before their Handle is read. A handle with no live match
        // returns false and leaves every selection untouched.
        curGrid = GridControls.Where(g => !g.IsDisposed && g.Handle == handle).FirstOrDefault();
        if (curGrid == null)
            return false;

        var cells = new BlockOfCellsCollection();
        cells.Add(blockOfCell);

        curGrid.SelectedCells = cells;
        curGrid.EnsureCellIsVisible(blockOfCell.OriginalY, blockOfCell.OriginalX);
        return true;
    }

    public void ClearGridSelections()
    {
        foreach (var curGrid in GridControls)
        {
            // Calls the grid's non-public SelectNone by reflection and then also sets
            // SelectedCells to null.
            typeof(GridControl).GetMethod("SelectNone",
                BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(curGrid, null);
            curGrid.SelectedCells = null;
        }
    }

    public IList<KeyValuePair<IntPtr, BlockOfCells>>
        FindMatchingBlocks(string find, Weekday matchBy, SearchScope searchScope, bool fromDesigner)
    {
        BlockOfCellsCollection cells = null;
        PropertyInfo prop = null;
        // Matches are added grid by grid, then row by row, then column by column, and each one
        // carries its grid's handle for SelectBlockInGrid.
        var results = new List<KeyValuePair<IntPtr, BlockOfCells>>();

        foreach (var curGrid in GridControls)
        {
            cells = new BlockOfCellsCollection();

            // Before each search, the grid's private overlayBrush field is replaced with a gray
            // brush (RGB 168, 169, 168).
            typeof(GridControl).GetField("overlayBrush",
                BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(curGrid,
                new SolidBrush(Color.FromArgb(168, 169, 168)));

            if (searchScope == SearchScope.Headers)
            {
                #region Header Columns
                // In header mode, the storage's non-public Headers property is read by reflection.
                // If that property is not found, the grid adds no matches.
                prop = curGrid.GridStorage.GetType().GetProperty("Headers",
                BindingFlags.NonPublic | BindingFlags.Instance);

                if (prop != null)
                {
                    var headers = prop.GetValue(curGrid.GridStorage, null) as IList;
                    // Header matches are recorded as row 0 with columns counted from 1, so the
                    // first header maps to BlockOfCells(0, 1).
                    int colIndex = 1;
                    foreach (var headerText in headers)
                    {
                        if (MatchesText(headerText.ToString(), find, matchBy))
                        {
                            var curCell = new BlockOfCells(0, colIndex);
                            cells.Add(curCell);
                            results.Add(new KeyValuePair<IntPtr, BlockOfCells>(curGrid.Handle, curCell));
                        }
                        colIndex++;
                    }
                }
                #endregion
            }
            else
            {
                #region Data Cells
                List<int> selectedColumnKeys = null;
                // In designer mode, only columns covered by the current selection are searched; a
                // block with X = 2 and Width = 3 yields columns 2, 3 and 4. This must be read
                // before the next step overwrites SelectedCells.
                if (fromDesigner)
                {
                    selectedColumnKeys =
                        curGrid.SelectedCells.OfType<BlockOfCells>()
                                .SelectMany(c => Enumerable.Range(c.X, c.Width)).Distinct().ToList();
                }

                try
                {
                    // Assigning the still-empty collection clears the selection. A failure is
                    // shown and logged, and the search goes on.
                    curGrid.SelectedCells = cells;
                }
                catch (Exception ex)
                {
                    MessageBox.Show
                        (VsServiceAccessor.MainShellWindow,
                        "SSMS Tools Pack",
                        "GridTabUtil::CheckMatchesInAllGridsAndSelectThem() " + typeof(GridControl).Name,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    TraceLog.LogError("GridPageController::FindMatchingBlocks() could not clear the selection.",
                        ex.Message,
                        ex);
                }

                var numCols = curGrid.ColumnsNumber;
                var numRows = curGrid.GridStorage.NumRows();
                long rowKey = 0;
                while (rowKey < numRows)
                {
                    // Column 0 is never searched. Data columns run from 1 up to ColumnsNumber,
                    // excluding ColumnsNumber itself.
                    for (int cellKey = 1; cellKey < numCols; cellKey++)
                    {
                        if (selectedColumnKeys != null)
                        {
                            if (!selectedColumnKeys.Contains(cellKey))
                                continue;
                        }

                        var cellText = curGrid.GridStorage
                                              .GetCellDataAsString(rowKey, cellKey);
                        if (MatchesText(cellText, find, matchBy))
                        {
                            var curCell = new BlockOfCells(rowKey, cellKey);
                            cells.Add(curCell);
                            results.Add(new KeyValuePair<IntPtr, BlockOfCells>(curGrid.Handle, curCell));
                        }
                    }
                    rowKey++;
                }
                #endregion
            }


            #region Focus to results
            // Only grids with at least one match get a new selection. That selection holds all
            // their matches, and the grid scrolls to the first one.
            if (cells.Count > 0)
            {
                try
                {
                    curGrid.SelectedCells = cells;
                    curGrid.EnsureCellIsVisible(cells[0].OriginalY, cells[0].OriginalX);
                }
                catch (Exception ex)
                {
                    MessageBox.Show
                        (VsServiceAccessor.MainShellWindow,
                        "SSMS Tools Pack",
                        "GridTabUtil::CheckMatchesInAllGridsAndSelectThem() " + typeof(GridControl).Name,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    TraceLog.LogError("GridTabUtil::CheckMatchesInAllGridsAndSelectThem" +
                        "() " + typeof(GridControl).Name +
                        " generated an exception.",
                        ex.Message,
                        ex);
                }
            }
            #endregion
        }
        return results;
    }


    /// <summary>
    /// Compares with ordinal, case-insensitive rules. Monday finds find anywhere in cellText,
    /// Tuesday only at its start and Wednesday only at its end. Thursday needs the whole text to
    /// equal find, and Friday treats find as a regular expression. Any other value returns false.
    /// </summary>
    public bool MatchesText(string cellText, string find, Weekday matchBy)
    {
        switch (matchBy)
        {
            case Weekday.Monday:
                return cellText.IndexOf(find, 0, StringComparison.OrdinalIgnoreCase) >= 0;
            case Weekday.Tuesday:
                return cellText.StartsWith(find, StringComparison.OrdinalIgnoreCase);
            case Weekday.Wednesday:
                return cellText.EndsWith(find, StringComparison.OrdinalIgnoreCase);
            case Weekday.Thursday:
                return cellText.Equals(find, StringComparison.OrdinalIgnoreCase);
            case Weekday.Friday:
                try
                {
                    // An invalid pattern such as "(" makes IsMatch throw ArgumentException, which
                    // counts as no match instead of ending the scan.
                    return Regex.IsMatch(cellText, find, RegexOptions.IgnoreCase);
                }
                catch (ArgumentException)
                {
                    return false;
                }
            default:
                break;
        }
        return false;
    }

}
