using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal class ObjectNode : System.Windows.Forms.TreeNode, INodeWithIcon
{
    private string label;

    public ObjectNode()
    {
    }

    public ObjectNode(string text) : base(text)
    {
        // The plain label is stored separately because Text is overwritten with the count.
        SetLabel(text);
    }

    //Shows the label together with the number of items below this node
    public void RefreshText()
    {
        Text = string.Format(StringTable.fh(53906), GetLabel(), CountItems(this));
    }

    //Counts the items below a node; folders are counted by their contents and get their caption updated
    private int CountItems(ObjectNode node)
    {
        int nodeCount = node.Nodes.Count;
        List<ObjectNode> folders = node.Nodes.OfType<ObjectNode>().Where(n => n is FolderNode).ToList();
        // Folders are not counted as items themselves. For example, 5 children including 2 folders
        // that hold 3 and 4 items give 3 + 7 = 10.
        int total = nodeCount - folders.Count;

        foreach (ObjectNode folder in folders)
        {
            int folderCount = CountItems(folder);
            // Counting also rewrites the caption of every nested folder on each refresh.
            folder.Text = string.Format(StringTable.fh(53916), folder.GetLabel(), folderCount);
            total += folderCount;
        }

        return total;
    }

    public string GetLabel()
    {
        return label;
    }

    private void SetLabel(string text)
    {
        label = text;
    }

    public Icon Icon
    {
        get { return null; }
    }

    public Icon SelectedIcon
    {
        get { return null; }
    }

    public int State
    {
        get { return TableAccessor.IntAt(0); }
    }
}
