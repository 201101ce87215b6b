// Stand-in for Microsoft.SqlServer.Management.UI.Grid.IGridStorage: the rows behind a GridControl.
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public interface IGridStorage
    {
        long NumRows();

        string GetCellDataAsString(long nRowIndex, int nColIndex);
    }
}
