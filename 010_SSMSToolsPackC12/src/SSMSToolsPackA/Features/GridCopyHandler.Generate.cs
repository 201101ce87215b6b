using System.Collections.Generic;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Copies every grid of the results as SQL: per grid a temp table #GridN created with the grid's columns and
/// filled with its rows.
/// </summary>
internal sealed partial class GridCopyHandler
{
    public GridCopyHandler(C12Host package)
    {
    }

    public override void ProcessValue(int mode)
    {
        bufferCount = mode;
        Tracing.ac.a();
        GridControls = new List<GridControl>(Tracing.ac.c.e.c);
        long totalRows = 0;
        foreach (GridControl grid in GridControls)
        {
            totalRows += grid.GridStorage.NumRows();
        }
        Triple work = new Triple { f = totalRows };
        if (BuildStatements(work))
        {
            SaveBackgroundResult(work);
        }
    }

    /// <summary>The column's type for the table: variable-length types as (max), so no value is cut.</summary>
    private static string ColumnType(string sqlType)
    {
        return sqlType == "nvarchar" || sqlType == "varchar" || sqlType == "varbinary" ? sqlType + "(max)" : sqlType;
    }

    private void AppendGridStatements(GridControl grid, int gridNumber, StringBuilder result, Triple work, long rowsDone, long totalRows)
    {
        List<int> columns = GridRows.Columns(grid);
        string table = "#Grid" + gridNumber;
        result.AppendLine("CREATE TABLE " + table + " (");
        for (int i = 0; i < columns.Count; i++)
        {
            result.Append("    ").Append(GridRows.Quote(GridRows.Name(grid, columns[i]))).Append(' ')
                  .Append(ColumnType(GridRows.SqlType(grid, columns[i]))).AppendLine(i < columns.Count - 1 ? "," : "");
        }
        result.AppendLine(")");
        long rows = grid.GridStorage.NumRows();
        for (long row = 0; row < rows; row++)
        {
            result.Append("INSERT INTO ").Append(table).Append(" (").Append(ColumnList(grid, columns)).Append(") VALUES (")
                  .Append(FormatRow(grid, row, columns)).AppendLine(")");
            if (totalRows > 0)
            {
                work.ReportProgress((int)((rowsDone + row + 1) * 100 / totalRows));
            }
        }
        result.AppendLine();
    }
}
