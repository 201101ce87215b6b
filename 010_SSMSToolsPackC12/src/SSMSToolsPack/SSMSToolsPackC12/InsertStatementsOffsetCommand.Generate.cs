using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// One INSERT statement with a VALUES row for each row of the focused grid (its selected rows, or all).
/// </summary>
internal sealed partial class InsertStatementsOffsetCommand
{
    public InsertStatementsOffsetCommand(C12Host package)
    {
    }

    private string GenerateInsertStatements(GridControl grid)
    {
        List<int> columns = GridRows.SelectedColumns(grid);
        IEnumerable<string> rows = GridRows.SelectedRows(grid).Select(row => "(" + FormatRow(grid, row, columns) + ")");
        return "INSERT INTO [TableName] (" + ColumnList(grid, columns) + ")" + System.Environment.NewLine +
               "VALUES " + string.Join("," + System.Environment.NewLine + "       ", rows) + System.Environment.NewLine;
    }
}
