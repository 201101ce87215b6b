// Stands in for SSMS's results storage (Microsoft.SqlServer.Management.QueryExecution.StorageViewBase,
// SQLEditors.dll), reached here through the grid's namespace as the code does: the columns (name and SQL type)
// and rows of one result set. Grid column 0 is the row-number column, so grid column c is data column c - 1.
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class StorageViewBase : IGridStorage
    {
        private readonly List<ColumnInfo> columns = new List<ColumnInfo>();

        private readonly List<string[]> rows = new List<string[]>();

        public void AddColumn(string name, string dataTypeName)
        {
            columns.Add(new ColumnInfo(name, dataTypeName));
        }

        public void AddRow(params string[] values)
        {
            rows.Add(values);
        }

        public int NumColumns()
        {
            return columns.Count;
        }

        public ColumnInfo GetColumnInfo(int column)
        {
            return columns[column];
        }

        public long NumRows()
        {
            return rows.Count;
        }

        public string GetCellDataAsString(long iRow, int iCol)
        {
            if (iCol == 0)
            {
                return (iRow + 1).ToString();
            }
            return rows[(int)iRow][iCol - 1];
        }

        public class ColumnInfo
        {
            private readonly string name;

            private readonly string dataTypeName;

            public ColumnInfo(string name, string dataTypeName)
            {
                this.name = name;
                this.dataTypeName = dataTypeName;
            }

            public string GetName()
            {
                return name;
            }

            public string GetDataTypeName()
            {
                return dataTypeName;
            }
        }
    }
}
