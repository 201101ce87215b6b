using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Reads a results grid for the INSERT generators: its columns (name and SQL type) and its rows as typed values
/// (the CLR type of each SQL type; null for the grid's NULL).
/// </summary>
internal sealed class GridRowReader
{
    private readonly GridControl grid;

    public GridRowReader(GridControl grid)
    {
        this.grid = grid;
        Names = new List<string>();
        SqlTypes = new List<string>();
        IColumnInfoSource columns = grid.GridStorage as IColumnInfoSource;
        for (int i = 0; i < grid.GridStorage.NumColumns(); i++)
        {
            IColumnInfo info = columns?.GetColumnInfo(i);
            Names.Add(info?.GetName() ?? "Column" + (i + 1));
            SqlTypes.Add((info?.GetDataTypeName() ?? "nvarchar").ToLowerInvariant());
        }
    }

    public List<string> Names { get; }

    public List<string> SqlTypes { get; }

    public long RowCount => grid.GridStorage.NumRows();

    public string ColumnList => "[" + string.Join("], [", Names) + "]";

    /// <summary>The row's values, each with its CLR type (DBNull for NULL).</summary>
    public IEnumerable<KeyValuePair<Type, object>> Row(long row)
    {
        for (int i = 0; i < Names.Count; i++)
        {
            string text = grid.GridStorage.GetCellDataAsString(row, i + 1);
            Type type = ClrType(SqlTypes[i]);
            yield return new KeyValuePair<Type, object>(type, text == null || text == "NULL" ? DBNull.Value : Parse(type, text));
        }
    }

    /// <summary>The row's values as T-SQL literals, comma separated (NULL for NULL).</summary>
    public string ValueList(long row, Func<Type, object, string, string> format)
    {
        return string.Join(", ", Row(row).Select((v, i) => v.Value is DBNull ? "NULL" : format(v.Key, v.Value, SqlTypes[i])));
    }

    public static Type ClrType(string sqlType)
    {
        switch (sqlType)
        {
            case "bit": return typeof(bool);
            case "tinyint": return typeof(byte);
            case "smallint": return typeof(short);
            case "int": return typeof(int);
            case "bigint": return typeof(long);
            case "real": return typeof(float);
            case "float": return typeof(double);
            case "decimal": case "numeric": case "money": case "smallmoney": return typeof(decimal);
            case "date": case "datetime": case "datetime2": case "smalldatetime": return typeof(DateTime);
            case "datetimeoffset": return typeof(DateTimeOffset);
            case "time": return typeof(TimeSpan);
            case "uniqueidentifier": return typeof(Guid);
            case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": return typeof(byte[]);
            default: return typeof(string);
        }
    }

    private static object Parse(Type type, string text)
    {
        CultureInfo c = CultureInfo.InvariantCulture;
        if (type == typeof(bool)) return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        if (type == typeof(byte)) return byte.Parse(text, c);
        if (type == typeof(short)) return short.Parse(text, c);
        if (type == typeof(int)) return int.Parse(text, c);
        if (type == typeof(long)) return long.Parse(text, c);
        if (type == typeof(float)) return float.Parse(text, c);
        if (type == typeof(double)) return double.Parse(text, c);
        if (type == typeof(decimal)) return decimal.Parse(text, c);
        if (type == typeof(DateTime)) return DateTime.Parse(text, c);
        if (type == typeof(DateTimeOffset)) return DateTimeOffset.Parse(text, c);
        if (type == typeof(TimeSpan)) return TimeSpan.Parse(text, c);
        if (type == typeof(Guid)) return Guid.Parse(text);
        if (type == typeof(byte[]))
        {
            string hex = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? text.Substring(2) : text;
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
        return text;
    }
}
