using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The selected cells of the focused grid (or the whole grid) as a SELECT over a VALUES list, to paste into a
/// query and join with what is missing.
/// </summary>
internal sealed partial class ResultsCopyCommand
{
    public ResultsCopyCommand(C12Host package)
    {
    }

    private string GenerateInsertFromGridData(GridControl grid)
    {
        List<int> columns = GridRows.SelectedColumns(grid);
        IEnumerable<string> rows = GridRows.SelectedRows(grid).Select(row => "(" + FormatRow(grid, row, columns) + ")");
        return "SELECT * FROM (VALUES " + string.Join("," + System.Environment.NewLine + "    ", rows) + ")" +
               " AS t(" + ColumnList(grid, columns) + ")" + System.Environment.NewLine;
    }
}
