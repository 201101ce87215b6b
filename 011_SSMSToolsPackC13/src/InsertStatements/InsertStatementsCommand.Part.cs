using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>The rest of InsertStatementsCommand: its creation and one INSERT ... VALUES statement for the focused grid.</summary>
internal sealed partial class InsertStatementsCommand
{
    public InsertStatementsCommand(ObjectExplorerSelection objectExplorer)
    {
    }

    private string BuildScript(GridControl grid)
    {
        GridRowReader reader = new GridRowReader(grid);
        StringBuilder script = new StringBuilder();
        script.Append("INSERT INTO [Results] (").Append(reader.ColumnList).AppendLine(")").Append("VALUES");
        for (long row = 0; row < reader.RowCount; row++)
        {
            script.AppendLine(row == 0 ? "" : ",")
                .Append("(").Append(reader.ValueList(row, (type, value, sqlType) => FormatValue(type, value, false, sqlType))).Append(")");
        }
        return script.AppendLine().ToString();
    }
}
