// Stands in for SSMS's Microsoft.SqlServer.Management.UI.Grid.GridControl (SQLEditors grid): a results grid
// with its storage, its selection and its current cell. Column 0 is the row-number column.
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class GridControl : Control
    {
        private long currentRow;

        private int currentColumn;

        private readonly BlockOfCellsCollection selectedCells = new BlockOfCellsCollection();

        public IGridStorage GridStorage { get; set; }

        public int ColumnsNumber
        {
            get { return (GridStorage as StorageViewBase)?.NumColumns() + 1 ?? 0; }
        }

        public BlockOfCellsCollection SelectedCells
        {
            get { return selectedCells; }
        }

        public bool HasFocus { get; set; }

        public override bool Focused
        {
            get { return HasFocus || base.Focused; }
        }

        public void GetCurrentCell(out long rowIndex, out int columnIndex)
        {
            rowIndex = currentRow;
            columnIndex = currentColumn;
        }

        public void SetCurrentCell(long rowIndex, int columnIndex)
        {
            currentRow = rowIndex;
            currentColumn = columnIndex;
        }
    }
}
