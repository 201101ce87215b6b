// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.Grid.IGridStorage (GridControl.dll): the grid's rows.
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public interface IGridStorage
    {
        long NumRows();

        string GetCellDataAsString(long nRowIndex, int nColIndex);
    }
}
