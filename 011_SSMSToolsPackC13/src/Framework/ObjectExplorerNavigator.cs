using System.Linq;
using System.Windows.Forms;

/// <summary>Finds and selects nodes of the Object Explorer tree by their path (<c>Explorer.TreeNavigator</c>).</summary>
internal sealed class ObjectExplorerNavigator
{
    private static TreeView Tree => C13Host.Current.Services.u.l;

    /// <summary>The node whose full path (texts joined by "\") is the given path, or null.</summary>
    public System.Windows.Forms.TreeNode FindNode(string path)
    {
        TreeNodeCollection nodes = Tree.Nodes;
        System.Windows.Forms.TreeNode node = null;
        foreach (string part in path.Split('\\'))
        {
            node = nodes.Cast<System.Windows.Forms.TreeNode>().FirstOrDefault(n => string.Equals(n.Text, part, System.StringComparison.OrdinalIgnoreCase));
            if (node == null)
            {
                return null;
            }
            nodes = node.Nodes;
        }
        return node;
    }

    public void SynchronizeTree(System.Windows.Forms.TreeNode node)
    {
        node.EnsureVisible();
        Tree.SelectedNode = node;
    }
}
