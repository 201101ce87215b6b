using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The other half of <see cref="InsertStatementsGenerator"/>: its host, and one INSERT statement with all the rows
/// of the grid (values written by its own formatter).
/// </summary>
internal sealed partial class InsertStatementsGenerator
{
    private readonly SelmeTroHost host;

    public InsertStatementsGenerator(SelmeTroHost host)
    {
        this.host = host;
    }

    private string GetInsertStatement(GridControl con)
    {
        GridInsertBuilder builder = new GridInsertBuilder(con, FormatValue);
        return builder.InsertAllRows(GridInsertBuilder.TableName(gridControls.IndexOf(con) + 1), builder.AllRows(), builder.AllColumns);
    }
}
