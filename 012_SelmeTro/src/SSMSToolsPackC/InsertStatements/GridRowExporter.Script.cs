using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.InsertStatements;

/// <summary>
/// The other half of <see cref="GridRowExporter"/>: scripts every row of every results grid of the window on a
/// background work (<see cref="DoWork"/>, then <see cref="DoWork2"/> delivers the script).
/// </summary>
internal sealed partial class GridRowExporter
{
    private readonly SelmeTroHost host;

    public GridRowExporter(SelmeTroHost host)
    {
        this.host = host;
    }

    public override void Mark(int mode)
    {
        if (!InsertStatementsSettings.GetInstance().Enabled)
        {
            return;
        }
        exportMode = mode;
        EditorContext.ResultsGridHost.Connect();
        gridControls = EditorContext.ResultsGridHost.Container.Results.GridControls.ToList();
        if (gridControls.Count == 0)
        {
            return;
        }
        new SelmeTroTriple(DoWork, DoWork2, 1L).RunNow();
    }

    private void WriteInsertForGrid(GridControl con, int index, StringBuilder sb, SelmeTroTriple worker, long rowsBefore, long fileNumber)
    {
        GridInsertBuilder builder = new GridInsertBuilder(con, FormatValue);
        long total = gridControls.Sum(g => g.GridStorage.NumRows());
        sb.AppendLine("-- Result " + index + " (file " + fileNumber + ")");
        sb.Append(builder.InsertPerRow(GridInsertBuilder.TableName(index), builder.AllRows(), builder.AllColumns));
        worker.g = "Rows: " + (rowsBefore + builder.RowCount);
        worker.ReportProgress(total == 0 ? 100 : (int)((rowsBefore + builder.RowCount) * 100 / total));
    }
}
