using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Groups the grid's selected cells by column and the columns by category (number, text, date and time, binary,
/// other): per column the statistics of its selected values, as a record.
/// </summary>
public partial class GridSelectionSummary
{
    private Dictionary<Span, List<TraceRecord>> GetSelectionGroups(GridControl grid)
    {
        Dictionary<Span, List<TraceRecord>> groups = new Dictionary<Span, List<TraceRecord>>();
        if (grid == null)
        {
            return groups;
        }
        long limit = SSMSToolsPackFeatures.GridDataOperations.C12GridDataOperationsSettings.Default().TopNValues;
        List<long> rows = GridRows.SelectedRows(grid);
        foreach (int column in GridRows.SelectedColumns(grid))
        {
            Type type = GridRows.ClrType(grid, column);
            Ring ring = new Ring(CategoryOf(type), type);
            List<object> values = rows.Select(row => GridRows.Value(grid, row, column)).Where(value => value != null && !(value is DBNull)).ToList();
            ResourceBudget statistics = ComputeStatistics(values, ring, limit);
            if (statistics == null)
            {
                continue;
            }
            List<TraceRecord> records;
            if (!groups.TryGetValue(ring.c, out records))
            {
                groups[ring.c] = records = new List<TraceRecord>();
            }
            records.Add(new TraceRecord(GridRows.Name(grid, column), GridRows.SqlType(grid, column), column + 1, statistics));
        }
        return groups;
    }

    /// <summary>The statistics of one column's values (its category says which).</summary>
    internal ResourceBudget Compute(List<object> values, Ring column, long limit)
    {
        return ComputeStatistics(values, column, limit);
    }

    internal static Span CategoryOf(Type type)
    {
        if (type == typeof(byte[]))
        {
            return Span.InsertUpdate;
        }
        if (type == typeof(string) || type == typeof(Guid) || type == typeof(char))
        {
            return Span.DeleteInsert;
        }
        if (type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan))
        {
            return Span.AllStatements;
        }
        if (type.IsPrimitive && type != typeof(bool) || type == typeof(decimal))
        {
            return Span.Select;
        }
        return Span.Other;
    }
}
