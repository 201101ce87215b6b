using Microsoft.SqlServer.Management.UI.Grid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
public class TabGridSelector
{
	/// <summary>
	/// Must name a non-public instance field of GridControl; otherwise GetField returns null and
	/// the assignment below throws.
	/// </summary>
	private const string SelectionBrushFieldName = "SELECTION_BRUSH_FIELD";

	private IList<GridControl> _gridControls;
	private TabPage _grid;

	public IList<GridControl> Grids
	{
		get => _gridControls;
		private set => _gridControls = value;
	}

	public TabPage Page
	{
		get => _grid;
		private set => _grid = value;
	}

	public TabGridSelector(TabPage p_tab)
	{
		Page = p_tab;
		Grids = UiExtensions.GetDescendantControls(Page).OfType<GridControl>().ToList();
	}

	/// <summary>
	/// Selects a cell on a grid given by a handle and makes it visible.
	/// </summary>
	/// <param name="p_selectedGridHandle">The handle of the grid where the cell is.</param>
	/// <param name="p_block">The cell's block.</param>
	/// <returns>True if the cell has been selected successfully, false otherwise.</returns>
	public bool SelectBlockByHandle(IntPtr p_selectedGridHandle, BlockOfCells p_block)
	{
		var gridControl = Grids
			.Where(g => !g.IsDisposed && g.Handle == p_selectedGridHandle)
			.FirstOrDefault();

		if (gridControl is null)
			return false;

		var selectedCells = new BlockOfCellsCollection { p_block };
		// Scrolls to the cell before selecting it; the row (OriginalY) comes before the column
		// (OriginalX).
		gridControl.EnsureCellIsVisible(p_block.OriginalY, p_block.OriginalX);

		gridControl.SelectedCells = selectedCells;
		return true;
	}

	/// <summary>
	/// Deselect all the cells of every grid in the tab page.
	/// </summary>
	public void ClearSelections()
	{
		foreach (var gridControl in Grids)
		{
			// Clears the grid's internal selected area through a non-public method before
			// SelectedCells is dropped; the return value is ignored.
			var _ = typeof(GridControl).GetMethod("ResetSelectedArea", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(gridControl, null);
			gridControl.SelectedCells = null;
		}
	}

	/// <summary>
	/// Find a string in every cell of a grid.
	/// </summary>
	/// <param name="p_toSearch">The string that must be found.</param>
	/// <param name="p_matchMode">The option that is selected in the ComboBox.</param>
	/// <param name="p_searchScope">Whether the column names or the cells are searched.</param>
	/// <param name="p_searchOnlyInSelectedCells">If true then the search will process only the columns of the SelectedCells.</param>
	/// <returns></returns>
	public IList<KeyValuePair<IntPtr, BlockOfCells>> CollectCellBlocks(string p_toSearch, MatchMode p_matchMode,
		SearchScope p_searchScope, bool p_searchOnlyInSelectedCells)
	{
		var result = new List<KeyValuePair<IntPtr, BlockOfCells>>();
		foreach (var gridControl in Grids)
		{
			// Replaces each grid's selection brush with light green (144, 238, 144) so matches
			// stand out; a new brush is made on every call.
			typeof(GridControl).GetField(SelectionBrushFieldName, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.SetValue(gridControl, new SolidBrush(Color.FromArgb(144, 238, 144)));

			var selectedCells = new BlockOfCellsCollection();
			if (p_searchScope == SearchScope.ColumnNames)
			{
				var selectedCellsProperty = gridControl.GridStorage.GetType().GetProperty("SelectedCells", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
				if (selectedCellsProperty != null)
				{
					//AVAILABLE COLUMNS
					var columns = selectedCellsProperty.GetValue(gridControl.GridStorage, null) as System.Collections.IList;
					// Indices start at 1, like the cell loop below, which also skips column 0;
					// matches are recorded on row 0.
					var columnIndex = 1;
					foreach (var column in columns)
					{
						var columnName = column.ToString();
						if (MatchesText(columnName, p_toSearch, p_matchMode))
						{
							var block = new BlockOfCells(0, columnIndex);
							selectedCells.Add(block);
							result.Add(new KeyValuePair<IntPtr, BlockOfCells>(gridControl.Handle, block));
						}

						columnIndex++;
					}
				}
			}
			else
			{
				//CELLS
				List<int> columnsToConsiderInSelectedCells = null;
				if (p_searchOnlyInSelectedCells)
					columnsToConsiderInSelectedCells = gridControl.SelectedCells.OfType<BlockOfCells>().SelectMany(sc => Enumerable.Range(sc.X, sc.Width)).Distinct().ToList();

				//RESET GRID SELECTION
				try
				{
					// A failure here is shown and logged, but the search still goes on.
					gridControl.SelectedCells = selectedCells;
				}
				catch (Exception ex)
				{
					MessageBox.Show(VsServices.MainWindow, UINotificationMessages.SelectedCellsCollectionTooBig, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
					TraceLogger.LogException("exceptionLog", ex.Message, ex);
				}

				//SEARCH IN EVERY CELL OF EVERY COLUMN
				var numColumns = gridControl.ColumnsNumber;
				long r = 0;
				long numRows = gridControl.GridStorage.NumRows();
				while (r < numRows)
				{
					// Column 0 is never searched.
					for (var c = 1; c < numColumns; c++)
					{
						if (columnsToConsiderInSelectedCells != null && !columnsToConsiderInSelectedCells.Contains(c))
							continue;

						var cellContent = gridControl.GridStorage.GetCellDataAsString(r, c);
						if (MatchesText(cellContent, p_toSearch, p_matchMode))
						{
							var block = new BlockOfCells(r, c);
							selectedCells.Add(block);
							result.Add(new KeyValuePair<IntPtr, BlockOfCells>(gridControl.Handle, block));
						}
					}

					r++;
				}
			}

			//SELECT CELLS NEEDED
			if (selectedCells.Count > 0)
			{
				try
				{
					gridControl.SelectedCells = selectedCells;
					gridControl.EnsureCellIsVisible(selectedCells[0].OriginalY, selectedCells[0].OriginalX);
				}
				catch (Exception ex)
				{
					MessageBox.Show(VsServices.MainWindow, UINotificationMessages.SelectedCellsCollectionTooBig, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
					TraceLogger.LogException("exceptionLog", ex.Message, ex);
				}
			}
		}

		return result;
	}

	public bool MatchesText(string p_cellContent, string p_toSearch, MatchMode p_matchMode)
	{
		// Plain comparisons use the current culture and ignore case.
		switch (p_matchMode)
		{
			case MatchMode.Contains:
				return p_cellContent.IndexOf(p_toSearch, 0, StringComparison.CurrentCultureIgnoreCase) >= 0;
			case MatchMode.StartsWith:
				return p_cellContent.StartsWith(p_toSearch, StringComparison.CurrentCultureIgnoreCase);
			case MatchMode.EndsWith:
				return p_cellContent.EndsWith(p_toSearch, StringComparison.CurrentCultureIgnoreCase);
			case MatchMode.Equals:
				return p_cellContent.Equals(p_toSearch, StringComparison.CurrentCultureIgnoreCase);
			case MatchMode.RegularExpressionMatch:
				try
				{
					// A pattern that fails to parse counts as no match rather than throwing.
					return Regex.IsMatch(p_cellContent, p_toSearch, RegexOptions.IgnoreCase);
				}
				catch (ArgumentException)
				{
					return false;
				}
		}

		// An unknown mode never matches.
		return false;
	}
}
