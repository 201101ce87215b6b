using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>The rest of CopyStatementsCommand: its creation and the focused grid as one SELECT ... UNION ALL statement.</summary>
internal sealed partial class CopyStatementsCommand
{
    public CopyStatementsCommand(ObjectExplorerSelection objectExplorer)
    {
    }

    private string BuildScript(GridControl grid)
    {
        GridRowReader reader = new GridRowReader(grid);
        StringBuilder script = new StringBuilder();
        for (long row = 0; row < reader.RowCount; row++)
        {
            string[] values = reader.ValueList(row, (type, value, sqlType) => FormatValue(type, value, false, sqlType)).Split(new[] { ", " }, System.StringSplitOptions.None);
            script.Append(row == 0 ? "SELECT " : "UNION ALL SELECT ")
                .AppendLine(string.Join(", ", values.Select((v, i) => v + " AS [" + reader.Names[i] + "]")));
        }
        return script.ToString();
    }
}
