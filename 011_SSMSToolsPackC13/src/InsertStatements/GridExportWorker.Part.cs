using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The rest of GridExportWorker: its creation, the start of the export (every grid of the results pane, in the
/// background, then into the editor or the clipboard), and the INSERT statements of one grid.
/// </summary>
internal sealed partial class GridExportWorker
{
    public GridExportWorker(ObjectExplorerSelection objectExplorer)
    {
    }

    public override void Prepare(int mode)
    {
        bufferCount = mode;
        ConnectionScope.Results.Refresh();
        GridControls = new System.Collections.Generic.List<GridControl>(ConnectionScope.Results.Window.GridContainer.Grids);
        ExportProgress progress = new ExportProgress { Payload = long.MaxValue };
        if (GenerateInserts(progress))
        {
            CompleteExport(progress);
        }
    }

    private void AppendGridInserts(GridControl grid, int gridNumber, StringBuilder statements, ExportProgress progress, long totalRows, long maxRows)
    {
        GridRowReader reader = new GridRowReader(grid);
        statements.AppendLine("-- Results " + gridNumber);
        for (long row = 0; row < reader.RowCount && row < maxRows; row++)
        {
            if (progress.CancellationPending)
            {
                return;
            }
            statements.Append("INSERT INTO [Results" + gridNumber + "] (").Append(reader.ColumnList).Append(") VALUES (")
                .Append(reader.ValueList(row, (type, value, sqlType) => FormatValue(type, value, false, sqlType))).AppendLine(")");
        }
    }
}
