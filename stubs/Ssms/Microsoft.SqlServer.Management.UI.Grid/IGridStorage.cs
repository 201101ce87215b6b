// Stands in for Microsoft.SqlServer.Management.UI.Grid.IGridStorage (SSMS): the rows behind a GridControl.
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public interface IGridStorage
    {
        long NumRows();

        /// <summary>Data columns (the row-number column not counted).</summary>
        int NumColumns();

        /// <summary>Column 0 is the row number, column i the i-th data column.</summary>
        string GetCellDataAsString(long iRow, int iCol);
    }
}
