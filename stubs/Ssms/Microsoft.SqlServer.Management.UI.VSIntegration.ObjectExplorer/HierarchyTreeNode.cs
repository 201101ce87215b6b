// Stands in for SSMS's HierarchyTreeNode (Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer): an Object
// Explorer tree node whose children its hierarchy fills asynchronously; RefreshSynchronous (non-public, called by
// reflection) drops and rebuilds its children.
using System;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public class HierarchyTreeNode : TreeNode
    {
        public HierarchyTreeNode(string text)
            : base(text)
        {
            Hierarchy = new NodeHierarchy();
        }

        public HierarchyTreeNode Root => Parent is HierarchyTreeNode parent ? parent.Root : this;

        public NodeHierarchy Hierarchy { get; }

        /// <summary>Lists the children (here they are already there) and tells the hierarchy the update ended.</summary>
        public void EnumerateChildren()
        {
            Hierarchy.RaiseEndAsynchronousUpdate(this);
        }

        public int RefreshCount { get; private set; }

        internal void RefreshSynchronous()
        {
            Nodes.Clear();
            RefreshCount++;
        }
    }

    public class NodeHierarchy
    {
        public event EventHandler EndAsynchronousUpdate;

        public void RaiseEndAsynchronousUpdate(object sender)
        {
            EndAsynchronousUpdate?.Invoke(sender, EventArgs.Empty);
        }
    }
}
