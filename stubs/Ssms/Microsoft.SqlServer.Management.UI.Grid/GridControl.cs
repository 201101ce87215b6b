// Stand-in for Microsoft.SqlServer.Management.UI.Grid.GridControl (SSMS's results grid control): its storage,
// its columns (UI column 0 is the row-number column), the selected blocks of cells and whether it has the focus.
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class GridControl : Control
    {
        public IGridStorage GridStorage { get; set; }

        /// <summary>UI columns: the row-number column and the storage's columns.</summary>
        public int ColumnsNumber => GridStorage == null ? 0 : ((IStorageColumns)GridStorage).NumColumns() + 1;

        public BlockOfCellsCollection SelectedCells { get; } = new BlockOfCellsCollection();

        /// <summary>Stands for the focus SSMS gives the grid the user clicked last.</summary>
        public new bool Focused { get; set; }

        public int GetStorageColumnIndexByUIIndex(int indexByUI)
        {
            return indexByUI - 1;
        }
    }
}
