// Stands in for SSMS's Microsoft.SqlServer.Management.UI.Grid.BlockOfCellsCollection (SQLEditors grid): the
// grid's selection.
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class BlockOfCellsCollection : List<BlockOfCells>
    {
    }
}
