using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;

namespace SelmeTro;

using TreeNode = System.Windows.Forms.TreeNode;

/// <summary>
/// The other half of <see cref="FolderOptionsPage"/>: Object Explorer gets the custom folders of its categories:
/// each expanded node of a category gets one folder node a folder (its name, image and conditions).
/// </summary>
public partial class FolderOptionsPage
{
	private TreeView explorerTree;

	internal override void Attach()
	{
		LoadCategories();
	}

	// Hooks the Object Explorer tree and gives it an image for each folder type code.
	private void f(List<int> codes, TreeView tree)
	{
		if (tree.ImageList == null)
		{
			tree.ImageList = new ImageList();
		}
		foreach (int code in codes)
		{
			string key = StatusText + code;
			if (!tree.ImageList.Images.ContainsKey(key))
			{
				tree.ImageList.Images.Add(key, SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap18());
			}
		}
		if (explorerTree != tree)
		{
			if (explorerTree != null)
			{
				explorerTree.AfterExpand -= HandleTreeNodeEvent;
			}
			explorerTree = tree;
			explorerTree.AfterExpand += HandleTreeNodeEvent;
		}
	}

	// Puts the custom folders of the node's category under the expanded node.
	private void j(TreeNode node)
	{
		if (node == null || categories == null || !SelmeTroOeCustomFoldersSettings.a().Enabled)
		{
			return;
		}
		if (categories.TryGetValue(node.Text, out SelmeTroItemGroup group) && group.IsEnabled())
		{
			l(node, new List<TreeNode>(), group, "");
		}
	}

	// Builds the folder nodes of the group under the root (again), and selects the one named.
	internal static void l(TreeNode root, List<TreeNode> nodes, SelmeTroItemGroup group, string name)
	{
		foreach (DatabaseObjectNode old in root.Nodes.OfType<DatabaseObjectNode>().ToList())
		{
			root.Nodes.Remove(old);
		}
		nodes.Clear();
		group.Sort();
		foreach (ExplorerState state in group.GetItems())
		{
			DatabaseObjectNode folder = new DatabaseObjectNode(state);
			root.Nodes.Add(folder);
			nodes.Add(folder);
			if (name != "" && state.e() == name && root.TreeView != null)
			{
				root.TreeView.SelectedNode = folder;
			}
		}
	}
}
