// Stands in for Microsoft.SqlServer.Management.UI.Grid.BlockOfCellsCollection (SSMS): the grid's selection.
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class BlockOfCellsCollection : List<BlockOfCells>
    {
    }
}
