// Stand-in: a node SSMS's Object Explorer shows (a tree node that gives its information), named by its path (the
// nodes' texts joined by '/', e.g. "SRV1/Databases/Shop/dbo.Orders").
using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace Ssms.StandIn
{
    public class HostExplorerNode : TreeNode, INodeInformation
    {
        public HostExplorerNode(string path) : base(path)
        {
            Name = path;
        }

        public string UrnPath => Name;

        public string Context => Name;

        public object Connection => null;

        INodeInformation INodeInformation.Parent => Parent as INodeInformation;

        public object GetService(Type serviceType) => null;
    }
}
