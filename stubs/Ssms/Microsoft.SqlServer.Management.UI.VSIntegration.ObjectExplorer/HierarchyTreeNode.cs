// Stands in for Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.HierarchyTreeNode (SSMS's
// ObjectExplorer.dll): an Object Explorer tree node that fills its children on demand.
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

        public NodeHierarchy Hierarchy { get; private set; }

        public TreeNode Root
        {
            get
            {
                TreeNode node = this;
                while (node.Parent != null)
                {
                    node = node.Parent;
                }
                return node;
            }
        }

        /// <summary>Fills the children (they are there already here) and ends the hierarchy's update.</summary>
        public void EnumerateChildren()
        {
            Hierarchy.RaiseEndAsynchronousUpdate(this);
        }
    }

    /// <summary>The hierarchy behind a node, which says when its asynchronous update ends.</summary>
    public class NodeHierarchy
    {
        public event EventHandler EndAsynchronousUpdate;

        public void RaiseEndAsynchronousUpdate(object sender)
        {
            EndAsynchronousUpdate?.Invoke(sender, EventArgs.Empty);
        }
    }
}
