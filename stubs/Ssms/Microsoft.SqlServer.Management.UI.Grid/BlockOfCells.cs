// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.Grid.BlockOfCells (GridControl.dll): a block of grid cells.
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class BlockOfCells
    {
        public BlockOfCells(long nRowIndex, int nColIndex)
        {
            OriginalY = Y = nRowIndex;
            OriginalX = X = nColIndex;
            Width = 1;
            Height = 1;
        }

        public int X { get; set; }

        public long Y { get; set; }

        public int Width { get; set; }

        public long Height { get; set; }

        public int OriginalX { get; }

        public long OriginalY { get; }
    }
}
