// Stands in for SSMS's Microsoft.SqlServer.Management.UI.Grid.IGridStorage (SQLEditors grid): the rows behind a
// results grid.
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public interface IGridStorage
    {
        long NumRows();

        string GetCellDataAsString(long iRow, int iCol);
    }
}
