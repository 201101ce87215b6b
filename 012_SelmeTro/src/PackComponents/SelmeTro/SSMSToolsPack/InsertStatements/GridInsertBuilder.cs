using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The grid-walking core of the INSERT statement commands: reads a results grid's columns (name, SQL type) and
/// cells, turns each cell text back into a value of its column's type and writes INSERT statements with the
/// caller's value formatter. Grid column 0 is the row-number column; a cell reading NULL is a NULL.
/// </summary>
internal sealed class GridInsertBuilder
{
    private readonly GridControl grid;
    private readonly StorageViewBase storage;
    private readonly Func<Type, object, bool, string, string> format;

    public GridInsertBuilder(GridControl grid, Func<Type, object, bool, string, string> format)
    {
        this.grid = grid;
        this.storage = (StorageViewBase)grid.GridStorage;
        this.format = format;
    }

    /// <summary>The table the statements insert into: the grid's result set number.</summary>
    public static string TableName(int index) => "[Result" + index.ToString(CultureInfo.InvariantCulture) + "]";

    public long RowCount => storage.NumRows();

    public IList<int> AllColumns => Enumerable.Range(1, storage.NumColumns()).ToList();

    /// <summary>The rows of the grid's selection (all rows when nothing is selected), in order.</summary>
    public IList<long> SelectedRows()
    {
        if (grid.SelectedCells.Count == 0)
        {
            return AllRows();
        }
        return grid.SelectedCells.SelectMany(b => Range(b.Y, b.LastRow)).Distinct().OrderBy(r => r).ToList();
    }

    /// <summary>The data columns of the grid's selection (all columns when nothing or only row numbers are selected).</summary>
    public IList<int> SelectedColumns()
    {
        List<int> columns = grid.SelectedCells.SelectMany(b => Enumerable.Range(b.X, b.LastColumn - b.X + 1)).Where(c => c > 0).Distinct().OrderBy(c => c).ToList();
        return columns.Count == 0 ? AllColumns : columns;
    }

    public IList<long> AllRows() => Range(0, storage.NumRows() - 1).ToList();

    public string ColumnList(IEnumerable<int> columns)
    {
        return string.Join(", ", columns.Select(c => "[" + storage.GetColumnInfo(c - 1).GetName().Replace("]", "]]") + "]"));
    }

    /// <summary>The SQL literal of one cell.</summary>
    public string Value(long row, int column)
    {
        string text = storage.GetCellDataAsString(row, column);
        if (text == null || text == "NULL")
        {
            return "NULL";
        }
        string sqlType = storage.GetColumnInfo(column - 1).GetDataTypeName().ToLowerInvariant();
        Type type = ClrType(sqlType);
        return format(type, Parse(type, text), false, sqlType);
    }

    public string Values(long row, IEnumerable<int> columns) => "(" + string.Join(", ", columns.Select(c => Value(row, c))) + ")";

    /// <summary>One INSERT statement a row.</summary>
    public string InsertPerRow(string table, IList<long> rows, IList<int> columns)
    {
        StringBuilder text = new StringBuilder();
        foreach (long row in rows)
        {
            text.Append("INSERT INTO ").Append(table).Append(" (").Append(ColumnList(columns)).Append(") VALUES ")
                .Append(Values(row, columns)).AppendLine(";");
        }
        return text.ToString();
    }

    /// <summary>One INSERT statement with a VALUES row a grid row.</summary>
    public string InsertAllRows(string table, IList<long> rows, IList<int> columns)
    {
        if (rows.Count == 0)
        {
            return "";
        }
        return "INSERT INTO " + table + " (" + ColumnList(columns) + ")" + Environment.NewLine + "VALUES" + Environment.NewLine
            + string.Join("," + Environment.NewLine, rows.Select(r => "    " + Values(r, columns))) + ";" + Environment.NewLine;
    }

    private static IEnumerable<long> Range(long first, long last)
    {
        for (long row = first; row <= last; row++)
        {
            yield return row;
        }
    }

    internal static Type ClrType(string sqlType)
    {
        switch (sqlType)
        {
            case "bit": return typeof(bool);
            case "tinyint": return typeof(byte);
            case "smallint": return typeof(short);
            case "int": return typeof(int);
            case "bigint": return typeof(long);
            case "real":
            case "float": return typeof(double);
            case "decimal":
            case "numeric":
            case "money":
            case "smallmoney": return typeof(decimal);
            case "date":
            case "datetime":
            case "datetime2":
            case "smalldatetime": return typeof(DateTime);
            case "datetimeoffset": return typeof(DateTimeOffset);
            case "time": return typeof(TimeSpan);
            case "uniqueidentifier": return typeof(Guid);
            case "binary":
            case "varbinary":
            case "image":
            case "timestamp":
            case "rowversion": return typeof(byte[]);
            default: return typeof(string);
        }
    }

    internal static object Parse(Type type, string text)
    {
        CultureInfo culture = CultureInfo.InvariantCulture;
        if (type == typeof(bool)) return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
        if (type == typeof(double)) return double.Parse(text, culture);
        if (type == typeof(decimal)) return decimal.Parse(text, culture);
        if (type == typeof(DateTime)) return DateTime.Parse(text, culture);
        if (type == typeof(DateTimeOffset)) return DateTimeOffset.Parse(text, culture);
        if (type == typeof(TimeSpan)) return TimeSpan.Parse(text, culture);
        if (type == typeof(Guid)) return Guid.Parse(text);
        if (type == typeof(byte[]))
        {
            string hex = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? text.Substring(2) : text;
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
        return text;
    }
}
