using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.InsertStatements;

/// <summary>The rest of GridExportCommand: started by the host, it exports the grids as HTML tables.</summary>
internal sealed partial class GridExportCommand
{
    private readonly C10Host host;

    public GridExportCommand(C10Host host)
    {
        this.host = host;
    }

    /// <summary>Exports every results grid of the active window (into the document or to the clipboard).</summary>
    public override void DocumentAccess(int offset)
    {
        if (!InsertStatementsSettings.Instance.Enabled)
        {
            MessageBox.Show("The Insert Statement feature is disabled.", "Insert Statements disabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
        Offset = offset;
        ActiveDocumentProvider.z.a();
        GridControls = ActiveDocumentProvider.z.c.f.c.ToList();
        new Couple(CopyAsInsertStatementsResults, CompleteCopyAsInsertStatements, null) { e = long.MaxValue }.Run();
    }

    /// <summary>One grid as a table: the grid prefix, a header row of the column names, a row per data row.</summary>
    private void iterateThroughDataTable(GridControl grid, int gridNumber, StringBuilder resultsText, Couple worker, long allRowsProcessed, long maximumRowsInSet)
    {
        InsertStatementsSettings settings = InsertStatementsSettings.Instance;
        GridReader reader = new GridReader(grid);
        resultsText.AppendLine(settings.GridPrefix);
        resultsText.Append(settings.HeaderRowPrefix);
        for (int column = 0; column < reader.ColumnCount; column++)
        {
            resultsText.Append(settings.HeaderCellPrefix).Append(reader.ColumnName(column)).Append(settings.HeaderCellSuffix);
        }
        resultsText.AppendLine(settings.HeaderRowSuffix);
        for (long row = 0; row < reader.RowCount && allRowsProcessed + row < maximumRowsInSet; row++)
        {
            if (worker.CancellationPending)
            {
                return;
            }
            resultsText.Append(settings.DataRowPrefix);
            for (int column = 0; column < reader.ColumnCount; column++)
            {
                resultsText.Append(settings.DataCellPrefix).Append(reader.Cell(row, column)).Append(settings.DataCellSuffix);
            }
            resultsText.AppendLine(settings.DataRowSuffix);
        }
        resultsText.AppendLine(settings.GridSuffix);
    }
}

/// <summary>The rest of InsertStatementsCopier: INSERT statements for every row of the focused grid.</summary>
internal sealed partial class InsertStatementsCopier
{
    private readonly C10Host host;

    public InsertStatementsCopier(C10Host host)
    {
        this.host = host;
    }

    private string InterrogateGrid(GridControl grid)
    {
        GridReader reader = new GridReader(grid);
        return reader.InsertStatements(reader.AllRows(), FormatValue);
    }
}
