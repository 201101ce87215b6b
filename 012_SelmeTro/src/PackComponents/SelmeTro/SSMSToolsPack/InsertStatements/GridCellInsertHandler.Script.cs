using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The other half of <see cref="GridCellInsertHandler"/>: its host, and the script of the selected cells (or, with
/// <c>valueOnly</c>, the SQL literal of the current cell).
/// </summary>
internal sealed partial class GridCellInsertHandler
{
    private readonly SelmeTroHost host;

    public GridCellInsertHandler(SelmeTroHost host)
    {
        this.host = host;
    }

    private string BuildCellInsertScript(GridControl gridControl, bool valueOnly)
    {
        GridInsertBuilder builder = new GridInsertBuilder(gridControl, FormatValue);
        if (valueOnly)
        {
            gridControl.GetCurrentCell(out long row, out int column);
            return builder.Value(row, column < 1 ? 1 : column);
        }
        return builder.InsertPerRow(GridInsertBuilder.TableName(gridControls.IndexOf(gridControl) + 1), builder.SelectedRows(), builder.SelectedColumns());
    }
}
