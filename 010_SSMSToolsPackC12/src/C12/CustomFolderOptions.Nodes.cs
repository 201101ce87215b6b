using SSMSToolsPackFeatures.OeCustomFolders;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// The custom folders' start (the Object Explorer command, the folders read from the settings, and the hook on
/// expanding a node), and the folder nodes: a folder's groups gather the child nodes their rules match.
/// </summary>
public partial class CustomFolderOptions
{
    protected internal override void Start()
    {
        RegisterCommand();
        LoadFolders();
        pendingNodes = new KeyValuePair<int, List<HierarchyTreeNode>>(0, new List<HierarchyTreeNode>());
        callback = new TreeViewEventHandler(OnExplorerNodeExpanded);
        base.Package.ObjectExplorer.Expanded((TreeViewEventHandler)callback);
    }

    /// <summary>A node was expanded: its children are sorted into the custom folder of its name, if there is one.</summary>
    private void OnExplorerNodeExpanded(object sender, TreeViewEventArgs e)
    {
        if (!C12OeCustomFoldersSettings.Default().Enabled || e.Node is ITrackable)
        {
            return;
        }
        pendingNodes = new KeyValuePair<int, List<HierarchyTreeNode>>(e.Node.Nodes.Count, e.Node.Nodes.OfType<HierarchyTreeNode>().ToList());
        PopulateFolder(e.Node, e.Node.Text);
    }

    internal static INavigableItem GetNavigableItem(System.Windows.Forms.TreeNode node)
    {
        return node as INavigableItem ?? node.Tag as INavigableItem;
    }

    /// <summary>Adds one folder node a group of the folder and moves into it the nodes the group's rules match.</summary>
    private void AddFolderNodes(ExplorerSet explorer, System.Windows.Forms.TreeNode parent, List<System.Windows.Forms.TreeNode> nodes, PageCache2 folder)
    {
        explorer.Tree.BeginUpdate();
        try
        {
            foreach (ItemGroup group in folder.GetNodes())
            {
                Tracker folderNode = new Tracker(group.GetName());
                folderNode.SetPayload(group);
                foreach (System.Windows.Forms.TreeNode node in nodes)
                {
                    INavigableItem item = GetNavigableItem(node);
                    if (item != null && node.Parent == parent && group.HasMatchingItem(item))
                    {
                        parent.Nodes.Remove(node);
                        folderNode.Nodes.Add(node);
                    }
                }
                parent.Nodes.Insert(0, folderNode);
            }
        }
        finally
        {
            explorer.Tree.EndUpdate();
        }
    }
}
