// Stands in for SSMS's Microsoft.SqlServer.Management.UI.Grid.BlockOfCells (SQLEditors grid): a rectangle of
// selected or found cells.
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class BlockOfCells
    {
        public BlockOfCells(long row, int col)
        {
            OriginalY = row;
            OriginalX = col;
            Y = row;
            X = col;
            LastRow = row;
            LastColumn = col;
        }

        public long OriginalY { get; }

        public int OriginalX { get; }

        public long Y { get; }

        public int X { get; }

        public long LastRow { get; set; }

        public int LastColumn { get; set; }
    }
}
