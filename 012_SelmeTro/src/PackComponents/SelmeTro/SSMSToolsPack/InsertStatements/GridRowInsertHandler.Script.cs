using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The other half of <see cref="GridRowInsertHandler"/>: its host, and one INSERT statement for each selected row.
/// </summary>
internal sealed partial class GridRowInsertHandler
{
    private readonly SelmeTroHost host;

    public GridRowInsertHandler(SelmeTroHost host)
    {
        this.host = host;
    }

    private string BuildRowInsertScript(GridControl gridControl)
    {
        GridInsertBuilder builder = new GridInsertBuilder(gridControl, FormatValue);
        return builder.InsertPerRow(GridInsertBuilder.TableName(gridControls.IndexOf(gridControl) + 1), builder.SelectedRows(), builder.AllColumns);
    }
}
