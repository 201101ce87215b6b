// Stand-in: the storage behind a results grid (SSMS's grid storage over a result set): its rows as text, and the
// result set itself in the private field m_dataView (columns with their SQL types, cell values), as SSMS keeps it.
// FromCsv reads a CSV file whose first row names the columns ("name" or "name:sqltype"); NULL is a null cell.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

namespace Ssms.StandIn
{
    public class HostGridStorage : IGridStorage, IStorageColumns
    {
        private readonly HostStorageView m_dataView;

        public HostGridStorage(IList<string> columnNames, IList<string> sqlTypes, IList<string[]> rows)
        {
            m_dataView = new HostStorageView(columnNames, sqlTypes, rows);
        }

        public static HostGridStorage FromCsv(string path)
        {
            string[][] lines = File.ReadAllLines(path).Where(l => l.Length > 0).Select(l => l.Split(',')).ToArray();
            string[] names = lines[0].Select(h => h.Split(':')[0]).ToArray();
            string[] types = lines[0].Select(h => h.Contains(":") ? h.Split(':')[1] : "nvarchar").ToArray();
            return new HostGridStorage(names, types, lines.Skip(1).ToList());
        }

        public long NumRows() => m_dataView.RowCount;

        public int NumColumns() => m_dataView.NumColumns();

        public string GetCellDataAsString(long nRowIndex, int nColIndex)
        {
            return m_dataView.Text(nRowIndex, nColIndex);
        }
    }

    /// <summary>The result set behind a HostGridStorage.</summary>
    public class HostStorageView : StorageViewBase
    {
        private readonly IList<string> names;
        private readonly IList<string> types;
        private readonly IList<string[]> rows;

        public HostStorageView(IList<string> names, IList<string> types, IList<string[]> rows)
        {
            this.names = names;
            this.types = types;
            this.rows = rows;
        }

        public override long RowCount => rows.Count;

        public override int NumColumns() => names.Count;

        public override IColumnInfo GetColumnInfo(int iCol) => new HostColumnInfo(names[iCol], types[iCol]);

        public string Text(long row, int column) => rows[(int)row][column] == "NULL" ? "NULL" : rows[(int)row][column];

        public override object GetCellData(long iRow, int iCol)
        {
            string text = rows[(int)iRow][iCol];
            if (text == "NULL")
            {
                return DBNull.Value;
            }
            switch (types[iCol])
            {
                case "int": return int.Parse(text, CultureInfo.InvariantCulture);
                case "bigint": return long.Parse(text, CultureInfo.InvariantCulture);
                case "decimal": case "money": return decimal.Parse(text, CultureInfo.InvariantCulture);
                case "float": return double.Parse(text, CultureInfo.InvariantCulture);
                case "bit": return text == "1";
                case "datetime": case "date": return DateTime.Parse(text, CultureInfo.InvariantCulture);
                default: return text;
            }
        }

        private sealed class HostColumnInfo : IColumnInfo
        {
            private readonly string name;
            private readonly string type;

            public HostColumnInfo(string name, string type)
            {
                this.name = name;
                this.type = type;
            }

            public string GetName() => name;

            public string GetDataTypeName() => type;
        }
    }
}
