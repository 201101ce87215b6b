// Stands in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.HierarchyTreeNode
// (ObjectExplorer.dll): an Object Explorer tree node; RefreshSynchronous (non-public, called by reflection)
// drops and rebuilds its children.
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public class HierarchyTreeNode : TreeNode
    {
        public HierarchyTreeNode(string text)
            : base(text)
        {
        }

        public int RefreshCount { get; private set; }

        internal void RefreshSynchronous()
        {
            Nodes.Clear();
            RefreshCount++;
        }
    }
}
