// Stand-in for SSMS's results storage view (QueryExecution's StorageViewBase): typed cell values, column types and
// column names.
using System;
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class StorageViewBase
    {
        private readonly List<object[]> rows;
        private readonly Type[] types;

        public StorageViewBase(Type[] columnTypes, List<object[]> rows)
        {
            types = columnTypes;
            this.rows = rows;
        }

        public string[] ColumnNames { get; set; }

        public int NumColumns()
        {
            return types.Length;
        }

        public object GetCellData(long row, int col)
        {
            return rows[(int)row][col];
        }

        public ColumnInfo GetColumnInfo(int col)
        {
            return new ColumnInfo(types[col]) { Name = ColumnNames?[col] };
        }

        public class ColumnInfo
        {
            private readonly Type type;

            public ColumnInfo(Type type)
            {
                this.type = type;
            }

            public string Name { get; set; }

            public string GetName()
            {
                return Name;
            }

            public string GetDataTypeName()
            {
                return type.Name;
            }

            public Type GetFieldType()
            {
                return type;
            }
        }
    }
}
