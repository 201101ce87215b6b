using System.Collections.Generic;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// One INSERT statement per row of the focused grid (its selected rows, or all), into [TableName] (a grid does not
/// know its table; the user replaces the placeholder).
/// </summary>
internal sealed partial class C12InsertStatementsCommand
{
    public C12InsertStatementsCommand(C12Host package)
    {
    }

    private string GenerateInsertStatements(GridControl grid)
    {
        List<int> columns = GridRows.SelectedColumns(grid);
        string head = "INSERT INTO [TableName] (" + ColumnList(grid, columns) + ") VALUES (";
        StringBuilder text = new StringBuilder();
        foreach (long row in GridRows.SelectedRows(grid))
        {
            text.Append(head).Append(FormatRow(grid, row, columns)).AppendLine(")");
        }
        return text.ToString();
    }
}
