using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The other half of <see cref="TreeRefreshHost"/>: made by the window colouring when it starts, it puts its band
/// on the Object Explorer tree and repaints it when a node expands or collapses and when the tree scrolls. The band beside the Object Explorer tree is painted, for each
/// server node a colouring rule matches (by name or pattern), in the rule's colour over the node and its
/// expanded children.
/// </summary>
internal sealed partial class TreeRefreshHost
{
	public TreeRefreshHost(WindowColoringController controller, TreeView tree)
	{
		this.panel = new TreePanel(controller);
		tree.Controls.Add(this.panel);
		tree.AfterExpand += this.OnTreeNodeChanged;
		tree.AfterCollapse += this.OnTreeNodeUpdated;
		this.messageWindow = new RefreshMessageWindow(tree.Handle, this.panel);
	}

	private partial class TreePanel
	{
		private void OnPanelPaint(object sender, PaintEventArgs e)
		{
			TreeView tree = this.Parent as TreeView;
			if (tree == null)
			{
				return;
			}
			foreach (System.Windows.Forms.TreeNode node in tree.Nodes)
			{
				string name = node.Text.ToUpper();
				PatternMatcher matcher = new PatternMatcher { pattern = name };
				ThemeSpec rule = this.controller.GetRules().Values.Where(matcher.MatchesPattern).LastOrDefault(NodeFilters.Instance.HasEmptyName);
				if (rule == null)
				{
					continue;
				}
				Rectangle band = new Rectangle(0, node.Bounds.Y, this.Width, node.Bounds.Height);
				if (node.IsExpanded && node.LastNode != null)
				{
					band.Height += this.GetLastVisibleNode(node.LastNode).Bounds.Bottom - band.Bottom;
				}
				using (SolidBrush brush = new SolidBrush(rule.GetBackColor()))
				{
					e.Graphics.FillRectangle(brush, band);
				}
			}
		}
	}
}
