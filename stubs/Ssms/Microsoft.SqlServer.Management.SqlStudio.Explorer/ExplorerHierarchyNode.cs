// Stand-in for internal classes of SSMS's Object Explorer (SqlStudio.Explorer), reached by reflection: a tree node
// with its explorer component and its connection.
using System.ComponentModel;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.SqlStudio.Explorer
{
    internal class ExplorerHierarchyNode
    {
        public Component Explorer { get; set; }

        internal SqlOlapConnectionInfoBase Connection { get; set; }
    }
}
