// Stand-in for SSMS's StorageViewBase: the result set behind a grid storage (field m_dataView of the storage):
// its columns, rows and cell values.
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public abstract class StorageViewBase
    {
        public abstract int NumColumns();

        public abstract long RowCount { get; }

        public abstract IColumnInfo GetColumnInfo(int iCol);

        public abstract object GetCellData(long iRow, int iCol);
    }
}
