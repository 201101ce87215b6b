// Stand-in for SSMS's results storage view (QueryExecution's StorageViewBase): typed cell values and column types.
using System;
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class StorageViewBase
    {
        private readonly List<object[]> rows;
        private readonly Type[] types;

        private readonly string[] names;

        public StorageViewBase(Type[] columnTypes, List<object[]> rows)
        {
            types = columnTypes;
            this.rows = rows;
        }

        public StorageViewBase(Type[] columnTypes, List<object[]> rows, string[] columnNames)
            : this(columnTypes, rows)
        {
            names = columnNames;
        }

        public long RowCount => rows.Count;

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
            return new ColumnInfo(types[col], names == null ? "Column" + (col + 1) : names[col]);
        }

        public class ColumnInfo : IColumnInfo
        {
            private readonly Type type;

            private readonly string name;

            public ColumnInfo(Type type)
            {
                this.type = type;
            }

            public ColumnInfo(Type type, string name)
                : this(type)
            {
                this.name = name;
            }

            public string GetName()
            {
                return name;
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
