// Stands in for Microsoft.SqlServer.Management.UI.Grid.BlockOfCells and BlockOfCellsCollection (SSMS's
// Microsoft.SqlServer.GridControl.dll): a rectangle of selected cells (X = first UI column, Y = first row).
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class BlockOfCells
    {
        public BlockOfCells(long row, int column)
        {
            Y = row;
            X = column;
            Right = column;
            Bottom = row;
        }

        public int X { get; set; }

        public long Y { get; set; }

        public int Right { get; set; }

        public long Bottom { get; set; }

        public int Width => Right - X + 1;

        public long Height => Bottom - Y + 1;
    }

    public class BlockOfCellsCollection : List<BlockOfCells>
    {
    }
}
