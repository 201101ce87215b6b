using System.Linq;
using System.Windows.Forms;

/// <summary>Finds and selects nodes of the Object Explorer tree by their path (<c>Explorer.TreeNavigator</c>).</summary>
internal sealed class ObjectExplorerNavigator
{
    private static TreeView Tree => C13Host.Current.Services.u.l;

    /// <summary>The node whose full path (texts joined by "\") is the given path, or null.</summary>
    public TreeNode FindNode(string path)
    {
        TreeNodeCollection nodes = Tree.Nodes;
        TreeNode node = null;
        foreach (string part in path.Split('\\'))
        {
            node = nodes.Cast<TreeNode>().FirstOrDefault(n => string.Equals(n.Text, part, System.StringComparison.OrdinalIgnoreCase));
            if (node == null)
            {
                return null;
            }
            nodes = node.Nodes;
        }
        return node;
    }

    public void SynchronizeTree(TreeNode node)
    {
        node.EnsureVisible();
        Tree.SelectedNode = node;
    }
}
