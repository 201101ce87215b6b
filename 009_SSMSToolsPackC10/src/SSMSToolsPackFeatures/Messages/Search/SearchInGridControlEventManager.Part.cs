using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The rest of SearchToolsController: the search of the dialog's text in every results grid of the active window
/// (grids over the cell threshold are skipped), and the moves to the next and previous match, each selecting and
/// focusing its cell. The dialog's search type anchors the text (whole value, ends with, contains, starts with).
/// The matches are the current search's highlighted cells.
/// </summary>
public partial class SearchToolsController
{
	private void OnSearchConfirmed(object sender, EventArgs e)
	{
		SearchDialog dialog = (SearchDialog)sender;
		RegexOptions options = dialog.IsOptionChecked() ? RegexOptions.IgnoreCase : RegexOptions.None;
		// The search type the dialog stored before confirming: whole value, ends with, contains, starts with.
		string[] anchors = { "^{0}$", "{0}$", "{0}", "^{0}" };
		int searchType = SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().LastSearchTypeIndex;
		string anchor = searchType >= 0 && searchType < anchors.Length ? anchors[searchType] : "{0}";
		Regex pattern = new Regex(string.Format(anchor, Regex.Escape(dialog.GetSearchText())), options);
		RowCountFilter filter = new RowCountFilter();
		Host.ResultsView.Refresh();
		this.gridRows = new List<KeyValuePair<IntPtr, BlockOfCells>>();
		Host.GridSearch.Highlighter.Clear();
		foreach (GridControl grid in Host.ResultsView.Grids.Where(grid => !filter.ExceedsCellThreshold(grid)))
		{
			for (long row = 0; row < grid.GridStorage.NumRows(); row++)
			{
				for (int column = 1; column < grid.ColumnsNumber; column++)
				{
					if (pattern.IsMatch(grid.GridStorage.GetCellDataAsString(row, column) ?? ""))
					{
						BlockOfCells cell = new BlockOfCells(row, column);
						this.gridRows.Add(new KeyValuePair<IntPtr, BlockOfCells>(grid.Handle, cell));
						Host.GridSearch.Highlighter.Add(cell);
					}
				}
			}
		}
		Host.GridSearch.Current = Host.GridSearch;
		dialog.SetMatchTotal(this.gridRows.Count);
		this.searchPosition = -1;
		MoveTo(dialog, 1);
	}

	private void OnPrimaryAction(object sender, EventArgs e)
	{
		MoveTo((SearchDialog)sender, 1);
	}

	private void OnSecondaryAction(object sender, EventArgs e)
	{
		MoveTo((SearchDialog)sender, -1);
	}

	/// <summary>Selects the next (or previous) match, wrapping around.</summary>
	private void MoveTo(SearchDialog dialog, int step)
	{
		if (this.gridRows == null || this.gridRows.Count == 0)
		{
			dialog.SetMatchIndex(0);
			dialog.SetMatchTotal(0);
			return;
		}
		this.searchPosition = (this.searchPosition + step + this.gridRows.Count) % this.gridRows.Count;
		KeyValuePair<IntPtr, BlockOfCells> match = this.gridRows[this.searchPosition];
		foreach (GridControl grid in Host.ResultsView.Grids)
		{
			grid.Focused = grid.Handle == match.Key;
			if (grid.Focused)
			{
				grid.SelectedCells.Clear();
				grid.SelectedCells.Add(match.Value);
			}
		}
		dialog.SetMatchIndex(this.searchPosition + 1);
		dialog.SetMatchTotal(this.gridRows.Count);
	}
}
