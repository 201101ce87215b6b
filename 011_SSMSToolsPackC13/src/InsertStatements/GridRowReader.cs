using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// Reads a results grid for the INSERT generators, the statistics and the Excel export: the result set behind the grid
/// (SSMS keeps it in its storage's private view field), its columns (name, CLR type, SQL type name), its rows as typed
/// values (DBNull for NULL), and the cells the user selected.
/// </summary>
internal sealed class GridRowReader
{
    private static readonly string[] ViewFields = { "_currentVisibleView", "m_dataView" };

    public GridRowReader(GridControl grid)
    {
        Grid = grid;
        object storage = grid.GridStorage;
        FieldInfo field = ViewFields.Select(n => storage.GetType().GetField(n, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)).FirstOrDefault(f => f != null);
        View = (StorageViewBase)field.GetValue(storage);
        Names = new List<string>();
        Types = new List<Type>();
        SqlTypes = new List<string>();
        for (int i = 0; i < View.NumColumns(); i++)
        {
            StorageViewBase.ColumnInfo info = View.GetColumnInfo(i);
            Names.Add(info.GetName());
            Types.Add(info.GetFieldType());
            SqlTypes.Add(SqlTypeOf(info.GetFieldType()));
        }
    }

    public GridControl Grid { get; }

    public StorageViewBase View { get; }

    public List<string> Names { get; }

    public List<Type> Types { get; }

    public List<string> SqlTypes { get; }

    public long RowCount => Grid.GridStorage.NumRows();

    public string ColumnList => "[" + string.Join("], [", Names) + "]";

    /// <summary>The row's values, each with its CLR type (DBNull for NULL).</summary>
    public IEnumerable<KeyValuePair<Type, object>> Row(long row)
    {
        for (int i = 0; i < Names.Count; i++)
        {
            object value = View.GetCellData(row, i);
            yield return new KeyValuePair<Type, object>(Types[i], value == null || value is DBNull ? DBNull.Value : Convert.ChangeType(value, Types[i], System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>The row's values as T-SQL literals, comma separated (NULL for NULL).</summary>
    public string ValueList(long row, Func<Type, object, string, string> format)
    {
        return string.Join(", ", Row(row).Select((v, i) => v.Value is DBNull ? "NULL" : format(v.Key, v.Value, SqlTypes[i])));
    }

    /// <summary>The selected cells as (row, UI column); the UI column of data column i is i + 1.</summary>
    public List<Tuple<long, int>> SelectedCells()
    {
        return Grid.SelectedCells.Cast<BlockOfCells>().SelectMany(b => Enumerable.Range(b.X, b.Width).SelectMany(col =>
            Enumerable.Range(0, (int)b.Height).Select(r => Tuple.Create(b.Y + r, col)))).Distinct().ToList();
    }

    public static string SqlTypeOf(Type type)
    {
        if (type == typeof(bool)) return "bit";
        if (type == typeof(byte)) return "tinyint";
        if (type == typeof(short)) return "smallint";
        if (type == typeof(int)) return "int";
        if (type == typeof(long)) return "bigint";
        if (type == typeof(float)) return "real";
        if (type == typeof(double)) return "float";
        if (type == typeof(decimal)) return "decimal";
        if (type == typeof(DateTime)) return "datetime";
        if (type == typeof(DateTimeOffset)) return "datetimeoffset";
        if (type == typeof(TimeSpan)) return "time";
        if (type == typeof(Guid)) return "uniqueidentifier";
        if (type == typeof(byte[])) return "varbinary";
        return "nvarchar";
    }
}
