using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The other half of <see cref="InsertStatementsCommand"/>: its host, and one INSERT statement for each row of the grid.
/// </summary>
internal sealed partial class SelmeTroInsertStatementsCommand
{
    private readonly SelmeTroHost host;

    public SelmeTroInsertStatementsCommand(SelmeTroHost host)
    {
        this.host = host;
    }

    private string GetGeneratedInsertStatements(GridControl gridControl)
    {
        GridInsertBuilder builder = new GridInsertBuilder(gridControl, FormatValue);
        return builder.InsertPerRow(GridInsertBuilder.TableName(gridControls.IndexOf(gridControl) + 1), builder.AllRows(), builder.AllColumns);
    }
}
