using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The statements the grid writers share: a row of a grid as a SQL value list, NULL for a null cell.
/// </summary>
internal partial class SqlLiteralFormatter
{
    protected string FormatRow(GridControl grid, long row, IList<int> columns)
    {
        return string.Join(", ", columns.Select(column =>
        {
            object value = GridRows.Value(grid, row, column);
            return value == null || value is DBNull ? "NULL" : FormatSqlValue(value.GetType(), value, false, GridRows.SqlType(grid, column));
        }));
    }

    protected string ColumnList(GridControl grid, IList<int> columns)
    {
        return string.Join(", ", columns.Select(column => GridRows.Quote(GridRows.Name(grid, column))));
    }
}
