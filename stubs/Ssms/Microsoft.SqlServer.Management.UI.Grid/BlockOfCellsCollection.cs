// Stand-in for Microsoft.SqlServer.Management.UI.Grid.BlockOfCellsCollection: a grid's selection.
using System.Collections.ObjectModel;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class BlockOfCellsCollection : Collection<BlockOfCells>
    {
    }
}
