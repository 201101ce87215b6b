using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The rest of GroupedGridPanel: the statistic of every column of a grid over its selected cells (all cells when none
/// is selected), grouped by the kind of statistic.
/// </summary>
public partial class GroupedGridPanel
{
    private Dictionary<ColumnId, List<CacheItem>> getDisplayValues(GridControl grid)
    {
        Dictionary<ColumnId, List<CacheItem>> result = new Dictionary<ColumnId, List<CacheItem>>();
        foreach (ColumnStatistic column in ColumnStatistics(grid))
        {
            if (!result.TryGetValue(column.Model.c, out List<CacheItem> items))
            {
                items = new List<CacheItem>();
                result[column.Model.c] = items;
            }
            items.Add(new CacheItem(column.Name, column.SqlType, column.Index, column.Usage));
        }
        return result;
    }

    internal List<ColumnStatistic> ColumnStatistics(GridControl grid)
    {
        GridRowReader reader = new GridRowReader(grid);
        List<Tuple<long, int>> cells = grid.SelectedCells.Count == 0 ? null : reader.SelectedCells();
        List<ColumnStatistic> statistics = new List<ColumnStatistic>();
        long maxCells = SSMSToolsPackFeatures.GridDataOperations.GridDataOperationsSettings.Default().MaxCells;
        for (int column = 0; column < reader.Names.Count; column++)
        {
            IEnumerable<long> rows = cells == null
                ? Enumerable.Range(0, (int)reader.RowCount).Select(r => (long)r)
                : cells.Where(c => c.Item2 == column + 1).Select(c => c.Item1);
            List<long> rowList = rows.Take((int)Math.Min(int.MaxValue, maxCells)).ToList();
            if (rowList.Count == 0)
            {
                continue;
            }
            ResultModel model = ResultModel.For(reader.Types[column]);
            List<object> values = rowList.Select(r => reader.Row(r).ElementAt(column).Value).Where(v => !(v is DBNull)).ToList();
            ResourceUsage usage = this.getOperationResult(values, model, rowList.Count);
            statistics.Add(new ColumnStatistic(column + 1, reader.Names[column], reader.SqlTypes[column], model, usage, rowList.Count));
        }
        return statistics;
    }

    /// <summary>The statistic of one grid column.</summary>
    internal sealed class ColumnStatistic
    {
        public ColumnStatistic(int index, string name, string sqlType, ResultModel model, ResourceUsage usage, int count)
        {
            Index = index;
            Name = name;
            SqlType = sqlType;
            Model = model;
            Usage = usage;
            Count = count;
        }

        public int Index { get; }

        public string Name { get; }

        public string SqlType { get; }

        public ResultModel Model { get; }

        public ResourceUsage Usage { get; }

        public int Count { get; }
    }
}
