using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.InsertStatements;

/// <summary>
/// Reads a results grid for the INSERT-statement and export commands: its columns (name and SQL type, from the
/// result set behind the grid's storage), its rows and its cells as SQL literals.
/// </summary>
internal sealed class GridReader
{
    private readonly GridControl grid;

    private readonly StorageViewBase view;

    public GridReader(GridControl grid)
    {
        this.grid = grid;
        FieldInfo field = grid.GridStorage.GetType().GetField("m_dataView", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
        this.view = field == null ? null : field.GetValue(grid.GridStorage) as StorageViewBase;
    }

    /// <summary>The storage's columns (the grid's UI columns without the row-number column).</summary>
    public int ColumnCount => this.grid.ColumnsNumber - 1;

    public long RowCount => this.grid.GridStorage.NumRows();

    public string ColumnName(int column)
    {
        return this.view == null ? "Column" + (column + 1) : this.view.GetColumnInfo(column).GetName();
    }

    /// <summary>The column's SQL type (the result set names it by its SQL or by its .NET type).</summary>
    public string SqlType(int column)
    {
        string type = this.view == null ? "nvarchar" : this.view.GetColumnInfo(column).GetDataTypeName();
        switch (type)
        {
            case "Int64": return "bigint";
            case "Int32": return "int";
            case "Int16": return "smallint";
            case "Byte": return "tinyint";
            case "Decimal": return "decimal";
            case "Double": return "float";
            case "Single": return "real";
            case "Boolean": return "bit";
            case "DateTime": return "datetime";
            case "TimeSpan": return "time";
            case "Guid": return "uniqueidentifier";
            case "Byte[]": return "varbinary";
            case "String": return "nvarchar";
            default: return type.ToLowerInvariant();
        }
    }

    /// <summary>A cell's text (the storage is read by UI column: the storage column + 1).</summary>
    public string Cell(long row, int column)
    {
        return this.grid.GridStorage.GetCellDataAsString(row, column + 1);
    }

    private bool IsNull(long row, int column)
    {
        object value = this.view?.GetCellData(row, column);
        return this.view != null && (value == null || value is DBNull);
    }

    /// <summary>The column list "[a], [b]".</summary>
    public string ColumnList()
    {
        StringBuilder columns = new StringBuilder();
        for (int column = 0; column < ColumnCount; column++)
        {
            columns.Append(column == 0 ? "" : ", ").Append('[').Append(ColumnName(column).Replace("]", "]]")).Append(']');
        }
        return columns.ToString();
    }

    /// <summary>A cell as a SQL literal, formatted by the command's formatter for the column's SQL type.</summary>
    public string Literal(long row, int column, Func<Type, object, bool, string, string> format)
    {
        string text = Cell(row, column);
        InsertStatementsSettings settings = InsertStatementsSettings.Instance;
        if (text == null || IsNull(row, column) || (settings.ReplaceNullTextToNullValue && text == "NULL"))
        {
            return "NULL";
        }
        string sqlType = SqlType(column);
        Type type = ClrType(sqlType);
        object value = text;
        if (type == typeof(decimal) && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number))
        {
            value = number;
        }
        else if (type == typeof(bool))
        {
            value = text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        else if (type == typeof(Guid) && Guid.TryParse(text, out Guid guid))
        {
            value = guid;
        }
        else
        {
            type = typeof(string);
        }
        return format(type, value, settings.TrimGridValues, sqlType);
    }

    private static Type ClrType(string sqlType)
    {
        switch (sqlType)
        {
            case "bigint":
            case "int":
            case "smallint":
            case "tinyint":
            case "decimal":
            case "numeric":
            case "money":
            case "smallmoney":
            case "float":
            case "real":
                return typeof(decimal);
            case "bit":
                return typeof(bool);
            case "uniqueidentifier":
                return typeof(Guid);
            default:
                return typeof(string);
        }
    }

    /// <summary>
    /// INSERT statements for the given rows into the results table (#Results, or Results when the settings want no
    /// temporary table): batches of BatchSize rows as VALUES lists or SELECT ... UNION ALL, GO after each batch when
    /// AddGO, the whole in a transaction when WrapInTransaction.
    /// </summary>
    public string InsertStatements(System.Collections.Generic.IEnumerable<long> rows, Func<Type, object, bool, string, string> format)
    {
        InsertStatementsSettings settings = InsertStatementsSettings.Instance;
        string table = settings.HaveTempTableForScriptResults ? "#Results" : "Results";
        string insert = "INSERT INTO " + table + " (" + ColumnList() + ")";
        ulong batchSize = Math.Max(1UL, settings.BatchSize);
        StringBuilder script = new StringBuilder();
        if (settings.WrapInTransaction)
        {
            script.AppendLine("BEGIN TRANSACTION");
        }
        ulong inBatch = 0;
        foreach (long row in rows)
        {
            StringBuilder values = new StringBuilder();
            for (int column = 0; column < ColumnCount; column++)
            {
                values.Append(column == 0 ? "" : ", ").Append(Literal(row, column, format));
            }
            if (inBatch == 0)
            {
                script.AppendLine(insert);
                script.Append(settings.UseValuesInsteadOfUnionALL ? "VALUES (" : "SELECT ");
            }
            else
            {
                script.AppendLine(settings.UseValuesInsteadOfUnionALL ? "," : " UNION ALL");
                script.Append(settings.UseValuesInsteadOfUnionALL ? "(" : "SELECT ");
            }
            script.Append(values).Append(settings.UseValuesInsteadOfUnionALL ? ")" : "");
            if (++inBatch == batchSize)
            {
                script.AppendLine().AppendLine(settings.AddGO ? "GO" : "");
                inBatch = 0;
            }
        }
        if (inBatch > 0)
        {
            script.AppendLine().AppendLine(settings.AddGO ? "GO" : "");
        }
        if (settings.WrapInTransaction)
        {
            script.AppendLine("COMMIT TRANSACTION");
        }
        return script.ToString();
    }

    /// <summary>The rows of the grid's selected blocks, in order, each once.</summary>
    public System.Collections.Generic.List<long> SelectedRows()
    {
        System.Collections.Generic.SortedSet<long> rows = new System.Collections.Generic.SortedSet<long>();
        foreach (BlockOfCells block in this.grid.SelectedCells)
        {
            for (long row = block.Y; row < block.Y + block.Height; row++)
            {
                rows.Add(row);
            }
        }
        return new System.Collections.Generic.List<long>(rows);
    }

    public System.Collections.Generic.IEnumerable<long> AllRows()
    {
        for (long row = 0; row < RowCount; row++)
        {
            yield return row;
        }
    }
}
