// Stands in for SSMS's StorageViewBase (Microsoft.SqlServer.Management.UI.Grid): the column view over a grid's
// storage; view column k is storage column k + 1 (after the row-number column).
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class StorageViewBase
    {
        private readonly IGridStorage storage;

        public StorageViewBase(IGridStorage storage)
        {
            this.storage = storage;
        }

        public int NumColumns()
        {
            return storage.NumColumns();
        }

        public IColumnInfo GetColumnInfo(int iCol)
        {
            return ((IColumnInfoSource)storage).GetColumnInfo(iCol);
        }
    }

    /// <summary>A storage that describes its columns (SSMS's QE storage does).</summary>
    public interface IColumnInfoSource
    {
        IColumnInfo GetColumnInfo(int iCol);
    }
}
