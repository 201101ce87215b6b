using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The search in the results grids (Host.GridSearch): the search running now (Current, null when none) and the
/// cells it found (Highlighter), cleared when the search dialog closes.
/// </summary>
public class GridSearch
{
	public GridSearch Current { get; set; }

	public BlockOfCellsCollection Highlighter { get; } = new BlockOfCellsCollection();
}
