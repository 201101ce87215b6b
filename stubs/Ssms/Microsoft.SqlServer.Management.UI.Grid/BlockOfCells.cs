// Stands in for Microsoft.SqlServer.Management.UI.Grid.BlockOfCells (SSMS): a rectangle of selected grid cells.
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
            Right = col;
            Bottom = row;
        }

        public long OriginalY { get; }

        public int OriginalX { get; }

        public long Y { get; set; }

        public int X { get; set; }

        public int Right { get; set; }

        public long Bottom { get; set; }
    }
}
