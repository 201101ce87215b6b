/*
 * Tree node that labels itself and every database-node descendant as "[name].count". UpdateText
 * starts a recursive walk at this node, and getObjectName relabels each database child on the way
 * down, so one call refreshes text across the whole subtree.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

partial class ObjectExplorerNode : System.Windows.Forms.TreeNode, INodeWithIcon
{
    private string validatableName;

    public ObjectExplorerNode()
    {
    }

    public void UpdateText()
    {
        Text = string.Format("[{0}].{1}", GetDisplayName(), getObjectName(this));
    }

    private int getObjectName(ObjectExplorerNode a)
    {
        var unfilteredFileCount = a.Nodes.Count;
        var validatableObjects = a.Nodes.OfType<ObjectExplorerNode>().Where(x => x is IDatabaseNode).ToList();
        // Database children are not counted themselves; only their own recursive counts are added.
        // Example: two plain children plus one database child holding four plain children gives 2
        // + 4 = 6.
        var filteredChilds = unfilteredFileCount - validatableObjects.Count; // existing un-validatable childs count
        foreach (var fileTreeNode in validatableObjects)
        {
            var childCount = getObjectName(fileTreeNode);
            fileTreeNode.Text = string.Format("[{0}].{1}", fileTreeNode.GetDisplayName(), childCount);
            filteredChilds += childCount;
        }

        return filteredChilds;
    }

    public string GetDisplayName()
    {
        return validatableName;
    }

    private void setValidatableName(string validatableName)
    {
        this.validatableName = validatableName;
    }

    public Icon Icon => null;

    public Icon SelectedIcon => null;

    public int State => 0;
}
