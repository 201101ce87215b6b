// Stand-in for an internal class of SSMS's Object Explorer (SqlStudio.Explorer), reached by reflection: the
// connection of a node.
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace Microsoft.SqlServer.Management.SqlStudio.Explorer
{
    internal static class ObjectExplorerUtilities
    {
        private static UIConnectionInfo GetUIConnectionInfo(INodeInformation node)
        {
            return node.Connection as UIConnectionInfo;
        }
    }
}
