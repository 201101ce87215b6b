// Stand-in for Microsoft.SqlServer.Management.UI.Grid.BlockOfCells: a rectangle of selected cells (X = first UI
// column, Y = first row).
namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class BlockOfCells
    {
        public BlockOfCells(long row, int column)
        {
            Y = row;
            X = column;
            Width = 1;
            Height = 1;
        }

        public int X { get; set; }

        public long Y { get; set; }

        public int Width { get; set; }

        public long Height { get; set; }
    }
}
