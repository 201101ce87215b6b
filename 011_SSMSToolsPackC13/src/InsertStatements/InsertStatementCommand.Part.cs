using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>The rest of InsertStatementCommand: its creation and the INSERT statements of the focused grid.</summary>
internal sealed partial class InsertStatementCommand
{
    public InsertStatementCommand(ObjectExplorerSelection objectExplorer)
    {
    }

    private string GenerateInsertStatements(GridControl grid)
    {
        GridRowReader reader = new GridRowReader(grid);
        StringBuilder statements = new StringBuilder();
        for (long row = 0; row < reader.RowCount; row++)
        {
            statements.Append("INSERT INTO [Results] (").Append(reader.ColumnList).Append(") VALUES (")
                .Append(reader.ValueList(row, (type, value, sqlType) => FormatValue(type, value, false, sqlType))).AppendLine(")");
        }
        return statements.ToString();
    }
}
