// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.Grid.BlockOfCellsCollection (GridControl.dll).
using System.Collections;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class BlockOfCellsCollection : CollectionBase
    {
        public BlockOfCells this[int index] => (BlockOfCells)List[index];

        public int Add(BlockOfCells block)
        {
            return List.Add(block);
        }
    }
}
