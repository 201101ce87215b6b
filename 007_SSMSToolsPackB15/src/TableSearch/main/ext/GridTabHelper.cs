/*
 * Searches the Microsoft.SqlServer.Management.UI.Grid controls under one tab page, selects
 * matching cells and reports them. FindMatchingCells walks each grid and tests either its column
 * headers or its cell text with MatchText. It selects each grid's hits and returns every hit
 * paired with its grid's window handle. A handle and block pair from that list can be passed back
 * to SelectBlockInGrid to reselect one hit. ClearSelections resets every grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

public class GridTabHelper
{
	public IList<GridControl> GridControls { get; private set; }

	public GridTabHelper(TabPage tabPage)
	{
		this.TabPage = tabPage;
		// The grids are collected once here, so grids created after construction are never
		// searched.
		this.GridControls = UiExtensions.GetDescendantControls(this.TabPage).OfType<GridControl>().ToList();
	}

	public TabPage TabPage { get; private set; }

	public bool SelectBlockInGrid(IntPtr handle, BlockOfCells block)
	{
		// Disposed grids are filtered out before Handle is read, because reading Handle on a
		// disposed control throws ObjectDisposedException. If no live grid has the handle, the
		// method returns false and changes nothing.
		GridControl grid = this.GridControls.Where(control => !control.IsDisposed && control.Handle == handle).FirstOrDefault();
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
	public void ClearSelections()
	{
		foreach (GridControl grid in this.GridControls)
		{
			// ResetSelecting is a non-public GridControl method reached by reflection. It runs
			// before the selected blocks are dropped.
			typeof(GridControl).GetMethod("ResetSelecting", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, null);
			grid.SelectedCells = null;
		}
	}

	public IList<KeyValuePair<IntPtr, BlockOfCells>> FindMatchingCells(string searchText, MatchMode mode, ScanMode scanMode, bool onlySelectedColumns)
	{
		BlockOfCellsCollection found = null;
		IList<KeyValuePair<IntPtr, BlockOfCells>> results = new List<KeyValuePair<IntPtr, BlockOfCells>>();
		foreach (GridControl grid in this.GridControls)
		{
			// Before any selection is made, the non-public yellowSelectedCellBrush field of each
			// grid is replaced with a grey solid brush of RGB 168, 169, 168.
			typeof(GridControl).GetField("yellowSelectedCellBrush", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(grid, new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(168, 169, 168)));
			// A new collection is made for each grid, while results keeps collecting hits across
			// all grids.
			found = new BlockOfCellsCollection();
			if (scanMode == ScanMode.ColumnHeader)
			{
				// ColumnHeader is read by reflection. When the storage type has no such property,
				// header mode finds nothing in this grid.
				PropertyInfo headerProperty = grid.GridStorage.GetType().GetProperty("ColumnHeader", BindingFlags.NonPublic | BindingFlags.Instance);
				if (headerProperty != null)
				{
					System.Collections.IList headers = headerProperty.GetValue(grid.GridStorage, null) as System.Collections.IList;
					// Headers are counted from 1, like the cell loop below, and a matching header
					// is recorded as a block at row 0 of its column.
					int column = 1;
					foreach (object header in headers)
					{
						string headerText = header.ToString();
						if (this.MatchText(headerText, searchText, mode))
						{
							BlockOfCells headerCell = new BlockOfCells(0, column);
							found.Add(headerCell);
							results.Add(new KeyValuePair<IntPtr, BlockOfCells>(grid.Handle, headerCell));
						}
						++column;
					}
				}
			}
			else
			{
				List<int> selectedColumns = null;
				if (onlySelectedColumns)
				{
					// This gathers the columns covered by the current selection; for example, a
					// block at X 2 with Width 3 adds 2, 3 and 4. It must run before the selection
					// is replaced just below.
					selectedColumns = grid.SelectedCells.OfType<BlockOfCells>().SelectMany(block => Enumerable.Range(block.X, block.Width)).Distinct().ToList();
				}
				try
				{
					// Assigning the still-empty collection clears the grid's selection. If that
					// throws, an error box is shown, the exception is logged and the scan still
					// goes on.
					grid.SelectedCells = found;
				}
				catch (Exception selectException)
				{
					MessageBox.Show(ServiceLocator.ShellWindow, StringConstants.fe(25799), StringConstants.fe(25739), MessageBoxButtons.OK, MessageBoxIcon.Error);
					DiagnosticsLog.LogException("allSelected", selectException.Message, selectException);
				}
				int columnCount = grid.ColumnsNumber;
				// Column 0 is never tested, and NumRows is called again on every row.
				for (long row = 0; row < grid.GridStorage.NumRows(); row++)
				{
					for (int column = 1; column < columnCount; column++)
					{
						if (selectedColumns != null)
						{
							if (!selectedColumns.Contains(column))
							{
								continue;
							}
						}
						string cellText = grid.GridStorage.GetCellDataAsString(row, column);
						if (this.MatchText(cellText, searchText, mode))
						{
							BlockOfCells cell = new BlockOfCells(row, column);
							found.Add(cell);
							results.Add(new KeyValuePair<IntPtr, BlockOfCells>(grid.Handle, cell));
						}
					}
				}
			}
			// Only grids with at least one hit get the new selection. Each such grid is scrolled
			// to its first hit, which is the lowest row and then the lowest column, or the
			// leftmost matching header.
			if (((System.Collections.CollectionBase)found).Count > 0)
			{
				try
				{
					grid.SelectedCells = found;
					grid.EnsureCellIsVisible(found[0].OriginalY, found[0].OriginalX);
				}
				catch (Exception showException)
				{
					MessageBox.Show(ServiceLocator.ShellWindow, StringConstants.fe(25799), StringConstants.fe(25739), MessageBoxButtons.OK, MessageBoxIcon.Error);
					DiagnosticsLog.LogException("all", showException.Message, showException);
				}
			}
		}
		return results;
	}

	/// <summary>
	/// The four text modes compare case-insensitively under the current culture, and any other mode
	/// value returns false. An empty searchText matches every cell in Contains mode, because
	/// IndexOf returns 0 for it.
	/// </summary>
	public bool MatchText(string text, string searchText, MatchMode mode)
	{
		if (mode == MatchMode.Contains)
		{
			return text.IndexOf(searchText, 0, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}
		if (mode == MatchMode.StartsWith)
		{
			return text.StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase);
		}
		if (mode == MatchMode.EndsWith)
		{
			return text.EndsWith(searchText, StringComparison.CurrentCultureIgnoreCase);
		}
		if (mode == MatchMode.Equals)
		{
			return text.Equals(searchText, StringComparison.CurrentCultureIgnoreCase);
		}
		if (mode == MatchMode.Regex)
		{
			try
			{
				// An invalid pattern throws ArgumentException, and a null text throws
				// ArgumentNullException, which derives from it. Both are caught and counted as no
				// match.
				return System.Text.RegularExpressions.Regex.IsMatch(text, searchText, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			}
			catch (ArgumentException)
			{
				return false;
			}
		}
		return false;
	}
}
