using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Reads a results grid for the statement writers: its columns (name, SQL type, CLR type), its rows, and the rows
/// and columns its selection covers (storage indexes; UI column 0 is the row-number column).
/// </summary>
internal static class GridRows
{
    public static List<int> Columns(GridControl grid)
    {
        return Enumerable.Range(1, grid.ColumnsNumber - 1).Select(grid.GetStorageColumnIndexByUIIndex).ToList();
    }

    public static string Name(GridControl grid, int column)
    {
        return grid.View.GetColumnInfo(column).GetName();
    }

    /// <summary>The column's SQL type (the result set names it by its SQL or by its .NET type).</summary>
    public static string SqlType(GridControl grid, int column)
    {
        string type = grid.View.GetColumnInfo(column).GetDataTypeName();
        string sqlType;
        return ClrTypeNames.TryGetValue(type, out sqlType) ? sqlType : type.ToLowerInvariant();
    }

    private static readonly Dictionary<string, string> ClrTypeNames = new Dictionary<string, string>
    {
        { "Int64", "bigint" }, { "Int32", "int" }, { "Int16", "smallint" }, { "Byte", "tinyint" }, { "Boolean", "bit" },
        { "Decimal", "decimal" }, { "Double", "float" }, { "Single", "real" }, { "String", "nvarchar" }, { "DateTime", "datetime" },
        { "DateTimeOffset", "datetimeoffset" }, { "TimeSpan", "time" }, { "Guid", "uniqueidentifier" }, { "Byte[]", "varbinary" },
    };

    public static Type ClrType(GridControl grid, int column)
    {
        return grid.View.GetColumnInfo(column).GetFieldType();
    }

    public static object Value(GridControl grid, long row, int column)
    {
        return grid.View.GetCellData(row, column);
    }

    /// <summary>The rows the selection covers, or every row when nothing is selected.</summary>
    public static List<long> SelectedRows(GridControl grid)
    {
        if (grid.SelectedCells.Count == 0)
        {
            return Enumerable.Range(0, (int)grid.GridStorage.NumRows()).Select(r => (long)r).ToList();
        }
        return grid.SelectedCells.Cast<BlockOfCells>().SelectMany(b => Enumerable.Range((int)b.Y, (int)b.Height).Select(r => (long)r)).Distinct().OrderBy(r => r).ToList();
    }

    /// <summary>The storage columns the selection covers (row-number column left out), or every column.</summary>
    public static List<int> SelectedColumns(GridControl grid)
    {
        List<int> all = Columns(grid);
        if (grid.SelectedCells.Count == 0)
        {
            return all;
        }
        List<int> chosen = grid.SelectedCells.Cast<BlockOfCells>().SelectMany(b => Enumerable.Range(b.X, b.Width)).Where(x => x > 0)
            .Select(grid.GetStorageColumnIndexByUIIndex).Distinct().OrderBy(c => c).ToList();
        return chosen.Count == 0 ? all : chosen;
    }

    public static string Quote(string name)
    {
        return "[" + name.Replace("]", "]]") + "]";
    }
}
