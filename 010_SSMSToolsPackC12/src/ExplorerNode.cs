/*
 * Tree node that keeps its own label; RefreshText rewrites its text from that label plus a
 * recursive item count, and rewrites each nested trackable child's text along the way.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal class ExplorerNode : System.Windows.Forms.TreeNode, INodeWithIcon
{
    public ExplorerNode()
    {
    }

    public ExplorerNode(string text)
        : base(text)
    {
      SetLabel(text);
    }

    private int CountItems(ExplorerNode node)
    {
        List<ExplorerNode> trackedNodes = node.Nodes.OfType<ExplorerNode>().Where(child => child is ITrackable).ToList();
        // Children that are not trackable ExplorerNodes count one each, while a trackable child
        // adds only its recursive count, not itself: two plain children plus a trackable child
        // holding three plain ones yields 5.
        int num = node.Nodes.Count - trackedNodes.Count;
        foreach (ExplorerNode child in trackedNodes)
        {
            int count = CountItems(child);
            child.Text = string.Format(StringTable.fi(48666), (object) child.GetLabel(), (object) count);
            num += count;
        }
        return num;
    }

    public void RefreshText()
    {
      Text = string.Format(StringTable.fi(48656), (object)this.GetLabel(), (object)this.CountItems(this));
    }

    private void SetLabel(string text)
    {
      label = text;
    }

    public string GetLabel()
    {
      return label;
    }

    public Icon Icon
    {
      get
      {
        return (Icon) null;
      }
    }

    public Icon SelectedIcon
    {
      get
      {
        return (Icon) null;
      }
    }

    public int State
    {
      get
      {
        return 0;
      }
    }

    private string label;
}
