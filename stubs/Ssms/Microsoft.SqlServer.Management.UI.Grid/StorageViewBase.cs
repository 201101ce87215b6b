// Stands in for SSMS's results storage view (Microsoft.SqlServer.Management.UI.Grid.StorageViewBase): the columns
// (name, SQL type, CLR type) and rows of one result set.
using System;
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class StorageViewBase
    {
        private readonly List<ColumnInfo> columns = new List<ColumnInfo>();
        private readonly List<object[]> rows = new List<object[]>();

        public void AddColumn(string name, string dataTypeName, Type fieldType)
        {
            columns.Add(new ColumnInfo(name, dataTypeName, fieldType));
        }

        public void AddRow(params object[] values)
        {
            rows.Add(values);
        }

        public int NumColumns()
        {
            return columns.Count;
        }

        public long NumRows()
        {
            return rows.Count;
        }

        public IColumnInfo GetColumnInfo(int column)
        {
            return columns[column];
        }

        public object GetCellData(long row, int column)
        {
            return rows[(int)row][column];
        }

        public string GetCellDataAsString(long row, int column)
        {
            object value = GetCellData(row, column);
            return value == null || value is DBNull ? "NULL" : Convert.ToString(value);
        }

        private sealed class ColumnInfo : IColumnInfo
        {
            private readonly string name;
            private readonly string dataTypeName;

            public ColumnInfo(string name, string dataTypeName, Type fieldType)
            {
                this.name = name;
                this.dataTypeName = dataTypeName;
                FieldType = fieldType;
            }

            public Type FieldType { get; private set; }

            public string GetName() => name;

            public string GetDataTypeName() => dataTypeName;
        }
    }
}
