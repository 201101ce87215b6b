// Stands in for Microsoft.SqlServer.Management.UI.Grid.GridControl (SSMS's results grid, Microsoft.SqlServer.GridControl.dll):
// a control over a storage of rows; UI column 0 is the row-number column, UI column i shows storage column i.
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class GridControl : Control
    {
        private BlockOfCellsCollection selectedCells = new BlockOfCellsCollection();

        public GridControl()
        {
        }

        public GridControl(IGridStorage storage)
        {
            GridStorage = storage;
        }

        public IGridStorage GridStorage { get; set; }

        /// <summary>Columns shown, the row-number column included.</summary>
        public int ColumnsNumber => GridStorage == null ? 0 : GridStorage.NumColumns() + 1;

        public BlockOfCellsCollection SelectedCells
        {
            get
            {
                return selectedCells;
            }
            set
            {
                selectedCells = value;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(value));
            }
        }

        public event SelectionChangedEventHandler SelectionChanged;

        public int GetStorageColumnIndexByUIIndex(int indexOfColumn)
        {
            return indexOfColumn;
        }
    }
}
