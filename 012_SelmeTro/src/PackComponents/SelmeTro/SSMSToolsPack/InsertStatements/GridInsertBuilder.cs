using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The grid-walking core of the INSERT statement commands: reads a results grid's columns (names and types, from
/// the grid storage's view, which SSMS keeps private) and cell values, and writes INSERT statements with the
/// caller's value formatter. Grid column 0 is the row-number column; a null cell is a NULL.
/// </summary>
internal sealed class GridInsertBuilder
{
    private readonly GridControl grid;
    private readonly StorageViewBase storage;
    private readonly Func<Type, object, bool, string, string> format;

    public GridInsertBuilder(GridControl grid, Func<Type, object, bool, string, string> format)
    {
        this.grid = grid;
        this.storage = View(grid);
        this.format = format;
    }

    /// <summary>The typed view behind a grid's storage (SSMS's private field, read as add-ins do).</summary>
    internal static StorageViewBase View(GridControl grid)
    {
        object gridStorage = grid.GridStorage;
        FieldInfo field = gridStorage.GetType().GetField("_currentVisibleView", BindingFlags.Instance | BindingFlags.NonPublic);
        return (StorageViewBase)field.GetValue(gridStorage);
    }

    /// <summary>The table the statements insert into: the grid's result set number.</summary>
    public static string TableName(int index) => "[Result" + index.ToString(CultureInfo.InvariantCulture) + "]";

    public long RowCount => grid.GridStorage.NumRows();

    public IList<int> AllColumns => Enumerable.Range(1, storage.NumColumns()).ToList();

    private IEnumerable<BlockOfCells> Blocks => grid.SelectedCells.Cast<BlockOfCells>();

    /// <summary>The rows of the grid's selection (all rows when nothing is selected), in order.</summary>
    public IList<long> SelectedRows()
    {
        if (grid.SelectedCells.Count == 0)
        {
            return AllRows();
        }
        return Blocks.SelectMany(b => Range(b.Y, b.Y + b.Height - 1)).Distinct().OrderBy(r => r).ToList();
    }

    /// <summary>The data columns of the grid's selection (all columns when nothing or only row numbers are selected).</summary>
    public IList<int> SelectedColumns()
    {
        List<int> columns = Blocks.SelectMany(b => Enumerable.Range(b.X, b.Width)).Where(c => c > 0).Distinct().OrderBy(c => c).ToList();
        return columns.Count == 0 ? AllColumns : columns;
    }

    public IList<long> AllRows() => Range(0, grid.GridStorage.NumRows() - 1).ToList();

    public string ColumnList(IEnumerable<int> columns)
    {
        return string.Join(", ", columns.Select(c => "[" + storage.GetColumnInfo(c - 1).GetName().Replace("]", "]]") + "]"));
    }

    /// <summary>The SQL literal of one cell.</summary>
    public string Value(long row, int column)
    {
        object value = storage.GetCellData(row, column - 1);
        if (value == null || value is DBNull)
        {
            return "NULL";
        }
        StorageViewBase.ColumnInfo info = storage.GetColumnInfo(column - 1);
        return format(info.GetFieldType(), value, SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.GetInstance().TrimGridValues, info.GetDataTypeName().ToLowerInvariant());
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

    /// <summary>
    /// One INSERT statement for all rows: a VALUES row a grid row, or (when the Insert Statements option
    /// UseValuesInsteadOfUnionALL is off) a SELECT a grid row joined with UNION ALL.
    /// </summary>
    public string InsertAllRows(string table, IList<long> rows, IList<int> columns)
    {
        if (rows.Count == 0)
        {
            return "";
        }
        string head = "INSERT INTO " + table + " (" + ColumnList(columns) + ")" + Environment.NewLine;
        if (!SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.GetInstance().UseValuesInsteadOfUnionALL)
        {
            return head + string.Join(Environment.NewLine + "UNION ALL" + Environment.NewLine,
                rows.Select(r => "SELECT " + string.Join(", ", columns.Select(c => Value(r, c))))) + ";" + Environment.NewLine;
        }
        return head + "VALUES" + Environment.NewLine
            + string.Join("," + Environment.NewLine, rows.Select(r => "    " + Values(r, columns))) + ";" + Environment.NewLine;
    }

    private static IEnumerable<long> Range(long first, long last)
    {
        for (long row = first; row <= last; row++)
        {
            yield return row;
        }
    }
}
