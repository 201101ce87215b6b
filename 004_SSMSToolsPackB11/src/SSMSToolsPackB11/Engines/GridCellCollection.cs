/*
 * Finds and highlights cells matching a search string in the grid controls of one tab page, and
 * can select one cell block in a grid picked by window handle. The grid list is taken once, in the
 * constructor, from what ControlTree2.a returns for the page, so grids created later are not seen.
 * FindMatchingCells tests each candidate with MatchText, makes the hits each grid's selection, and
 * returns them as handle-and-block pairs, the shape SelectCellBlock takes.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackB.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public class TabGridSet
{
    public TabGridSet(TabPage tabPage)
    {
        this.Page = tabPage;
        this.GridControls = ControlTree2.a(this.Page).OfType<GridControl>().ToList<GridControl>();
    }

    /// <summary>
    /// Looks up the undisposed grid whose handle equals the given one and makes bCoc its only
    /// selected block, scrolling it into view row (OriginalY) first, then column (OriginalX);
    /// returns false and changes nothing when no grid matches.
    /// </summary>
    public bool SelectCellBlock(IntPtr handle, BlockOfCells bCoc)
    {
        GridControl gridControl = (from a in this.GridControls
            where !a.IsDisposed && (a.Handle == handle)
            select a).FirstOrDefault<GridControl>();
        if (gridControl == null)
        {
            return false;
        }
        BlockOfCellsCollection selectedCells = new BlockOfCellsCollection();
        selectedCells.Add(bCoc);
        gridControl.SelectedCells = selectedCells;
        gridControl.EnsureCellIsVisible(bCoc.OriginalY, bCoc.OriginalX);
        return true;
    }

    /// <summary>
    /// Invokes the grid's non-public OnGridClear through reflection on each grid, then drops its
    /// selection.
    /// </summary>
    public void ClearSelections()
    {
        foreach (GridControl control in this.GridControls)
        {
            typeof(GridControl).GetMethod("OnGridClear", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
            control.SelectedCells = null;
        }
    }

    public IList<KeyValuePair<IntPtr, BlockOfCells>> FindMatchingCells(string searchString, Ordinal searchOption, az searchLook, bool markAsSelectedOnly)
    {
        List<KeyValuePair<IntPtr, BlockOfCells>> list = new List<KeyValuePair<IntPtr, BlockOfCells>>();
        foreach (GridControl current in this.GridControls)
        {
            // Sets the non-public findBrush field to a gray brush on every grid, including grids
            // that end up with no matches.
            typeof(GridControl).GetField("findBrush", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(current, new SolidBrush(Color.FromArgb(0xa8, 0xa9, 0xa8)));
            BlockOfCellsCollection selectedCells = new BlockOfCellsCollection();
            // Column mode matches header names instead of cell data, numbered from 1 like the data
            // scan, so with names Id and Name a hit on Name is recorded as row 0, column 2.
            if (searchLook == az.Columns)
            {
                PropertyInfo property = current.GridStorage.GetType().GetProperty("ColumnNames", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // When the storage type has no ColumnNames property, this grid contributes no
                // header matches.
                if (property != null)
                {
                    int num = 1;
                    IList list2 = property.GetValue(current.GridStorage, null) as IList;
                    foreach (object name in list2)
                    {
                        if (this.MatchText(name.ToString(), searchString, searchOption))
                        {
                            BlockOfCells blockOfCells = new BlockOfCells(0L, num);
                            selectedCells.Add(blockOfCells);
                            list.Add(new KeyValuePair<IntPtr, BlockOfCells>(current.Handle, blockOfCells));
                        }
                        num++;
                    }
                }
            }
            else
            {
                List<int> source = null;
                if (markAsSelectedOnly)
                {
                    // Collects the distinct column indexes covered by the current selection, a
                    // block at X 2 with Width 3 giving 2, 3 and 4; this must run before the
                    // selection is replaced below.
                    source = (from a in current.SelectedCells.OfType<BlockOfCells>() from x in Enumerable.Range(a.X, a.Width) select x).Distinct<int>().ToList<int>();
                }
                try
                {
                    // Empties the selection before the scan; a failure here is shown and logged,
                    // and the scan still goes on.
                    current.SelectedCells = selectedCells;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(ShellServices.e, Resources.CellColorErMsg1, "Search Matches in Cells", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    TraceLog.LogException("CellColorZero", exception.Message, exception);
                }
                int columnsNumber = current.ColumnsNumber;
                long rowCount = current.GridStorage.NumRows();
                // Column 0 is never searched; each row is tried against columns 1 through
                // ColumnsNumber minus 1, limited to the collected columns when markAsSelectedOnly
                // is set, and each hit becomes a one-cell block.
                for (long row = 0L; row < rowCount; row++)
                {
                    for (int i = 1; i < columnsNumber; i++)
                    {
                        if ((source == null) || source.Contains(i))
                        {
                            string cellDataAsString = current.GridStorage.GetCellDataAsString(row, i);
                            if (this.MatchText(cellDataAsString, searchString, searchOption))
                            {
                                BlockOfCells cells2 = new BlockOfCells(row, i);
                                selectedCells.Add(cells2);
                                list.Add(new KeyValuePair<IntPtr, BlockOfCells>(current.Handle, cells2));
                            }
                        }
                    }
                }
            }
            // Grids without hits keep the empty selection; otherwise the first hit, in
            // row-then-column or header order, is scrolled into view.
            if (selectedCells.Count > 0)
            {
                try
                {
                    current.SelectedCells = selectedCells;
                    current.EnsureCellIsVisible(selectedCells[0].OriginalY, selectedCells[0].OriginalX);
                }
                catch (Exception exception2)
                {
                    MessageBox.Show(ShellServices.e, Resources.CellColorErMsg1, "Search Matches in Cells", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    TraceLog.LogException("CellColorOne", exception2.Message, exception2);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Zero (contains), Two (starts with), Three (ends with) and Four (equals) compare ordinally
    /// ignoring case; One treats searchString as a case-insensitive regular expression, an invalid
    /// pattern giving false rather than throwing; other values give false. For Orders and ord, Two
    /// gives true, Three false.
    /// </summary>
    public bool MatchText(string cellText, string searchString, Ordinal option)
    {
        Ordinal options = option;
        if (options == Ordinal.Zero)
        {
            return (cellText.IndexOf(searchString, 0, StringComparison.OrdinalIgnoreCase) >= 0);
        }
        if (options == Ordinal.Two)
        {
            return cellText.StartsWith(searchString, StringComparison.OrdinalIgnoreCase);
        }
        if (options == Ordinal.Three)
        {
            return cellText.EndsWith(searchString, StringComparison.OrdinalIgnoreCase);
        }
        if (options == Ordinal.Four)
        {
            return cellText.Equals(searchString, StringComparison.OrdinalIgnoreCase);
        }
        if (options == Ordinal.One)
        {
            try
            {
                return Regex.IsMatch(cellText, searchString, RegexOptions.IgnoreCase);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }
        return false;
    }

    public TabPage Page { get; private set; }

    public IList<GridControl> GridControls { get; private set; }
}
