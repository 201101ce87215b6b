using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// The rest of NodeResolver: at start it reads the folder definitions; it regroups the children of an Object Explorer
/// node into the custom folders whose conditions they meet (the others stay below the node).
/// </summary>
public partial class NodeResolver
{
    public override void Start()
    {
        LoadFolders();
    }

    /// <summary>Puts the node's original children back and groups them again by the folder definitions.</summary>
    internal static void RebuildFolders(ServiceBag.ObjectExplorerTree explorer, ExplorerItem root, List<System.Windows.Forms.TreeNode> originalNodes, FolderCollection folders)
    {
        System.Windows.Forms.TreeNode owner = explorer.l.SelectedNode;
        if (owner == null || originalNodes == null)
        {
            return;
        }
        i(explorer, owner, originalNodes, folders);
    }

    /// <summary>Regroups after one folder (its key) changed: the grouping is rebuilt from the definitions.</summary>
    internal static void RebuildFolder(ServiceBag.ObjectExplorerTree explorer, ExplorerItem root, List<System.Windows.Forms.TreeNode> originalNodes, FolderCollection folders, string key)
    {
        RebuildFolders(explorer, root, originalNodes, folders);
    }

    private static void i(ServiceBag.ObjectExplorerTree explorer, System.Windows.Forms.TreeNode owner, List<System.Windows.Forms.TreeNode> nodes, FolderCollection folders)
    {
        foreach (System.Windows.Forms.TreeNode node in nodes)
        {
            node.Remove();
        }
        owner.Nodes.Clear();
        List<System.Windows.Forms.TreeNode> rest = new List<System.Windows.Forms.TreeNode>(nodes);
        if (folders.IsEnabled())
        {
            foreach (NodeGroup group in folders.GetItems())
            {
                ObjectNode folder = group.CreateTreeNode();
                foreach (System.Windows.Forms.TreeNode node in nodes.Where(n => rest.Contains(n) && (n as INavigableItem ?? n.Tag as INavigableItem) is INavigableItem item && group.Contains(item)).ToList())
                {
                    folder.Nodes.Add(node);
                    rest.Remove(node);
                }
                owner.Nodes.Add(folder);
                folder.RefreshText();
            }
        }
        owner.Nodes.AddRange(rest.ToArray());
    }
}
