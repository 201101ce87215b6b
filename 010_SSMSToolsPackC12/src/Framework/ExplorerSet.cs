using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// SSMS's Object Explorer as the packs reach it: its tree, finding and selecting a node by its path, and the
/// expand event of its nodes.
/// </summary>
public class ExplorerSet
{
    private readonly C12Host host;
    private TreeView tree;

    public ExplorerSet(C12Host host)
    {
        this.host = host;
    }

    /// <summary>The tree of SSMS's Object Explorer tool window (an empty tree while there is none).</summary>
    public TreeView Tree
    {
        get
        {
            if (tree == null)
            {
                foreach (EnvDTE.Window window in host.Dte.Windows)
                {
                    ObjectExplorerToolWindow explorer = window.Object as ObjectExplorerToolWindow;
                    if (explorer != null && explorer.Window is TreeView)
                    {
                        tree = (TreeView)explorer.Window;
                    }
                }
            }
            return tree ?? (tree = new TreeView());
        }
        set { tree = value; }
    }

    /// <summary>The node whose path (its Urn-like full path, the nodes' texts joined by '/') is given, or null.</summary>
    public INodeInformation FindNode(string path)
    {
        System.Windows.Forms.TreeNode[] found = Tree.Nodes.Find(path, true);
        return found.Length == 0 ? null : found[0] as INodeInformation;
    }

    public void SynchronizeTree(INodeInformation node)
    {
        Tree.SelectedNode = node as System.Windows.Forms.TreeNode;
    }

    /// <summary>Subscribes a handler to the expansion of Object Explorer's nodes.</summary>
    public void Expanded(TreeViewEventHandler handler)
    {
        Tree.AfterExpand += handler;
    }

    /// <summary>Takes a handler off the expansion of Object Explorer's nodes.</summary>
    public void e(Delegate handler)
    {
        Tree.AfterExpand -= (TreeViewEventHandler)handler;
    }
}
