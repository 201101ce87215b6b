// Stands in for Microsoft.SqlServer.Management.UI.Grid.GridControl (SSMS's Microsoft.SqlServer.GridControl.dll):
// a results grid. Its storage holds the rows; UI column 0 is the row-number column, so UI column i shows storage
// column i - 1. Only the members the program calls.
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class GridControl : Control
    {
        private long currentRow;
        private int currentColumn;

        public GridControl()
        {
            GridStorage = new StorageViewBase();
            SelectedCells = new BlockOfCellsCollection();
        }

        public StorageViewBase GridStorage { get; set; }

        /// <summary>Set when the user has clicked into this grid (the focused grid is the one the commands read).</summary>
        public bool HasFocus { get; set; }

        public override bool Focused => HasFocus || base.Focused;

        public int ColumnsNumber => GridStorage.NumColumns() + 1;

        public BlockOfCellsCollection SelectedCells { get; private set; }

        public event SelectionChangedEventHandler SelectionChanged;

        public int GetStorageColumnIndexByUIIndex(int uiIndex)
        {
            return uiIndex - 1;
        }

        public void GetCurrentCell(out long row, out int column)
        {
            row = currentRow;
            column = currentColumn;
        }

        /// <summary>Selects blocks of cells (as the user does) and raises SelectionChanged.</summary>
        public void SelectCells(params BlockOfCells[] blocks)
        {
            SelectedCells.Clear();
            SelectedCells.AddRange(blocks);
            if (blocks.Length > 0)
            {
                currentRow = blocks[0].Y;
                currentColumn = blocks[0].X;
            }
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(SelectedCells));
        }
    }
}
