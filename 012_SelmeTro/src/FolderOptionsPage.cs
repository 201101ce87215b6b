/*
 * Loads the custom-folder categories stored as XML in the CustomFolders setting, and opens the
 * dialogs that edit them. Each Category element is parsed into a group keyed by name, and the
 * distinct codes of all items in those groups are passed with the tree view to another member.
 * After either dialog returns OK, the categories are rebuilt from the setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;

namespace SelmeTro;

using TreeNode = System.Windows.Forms.TreeNode;

[ComVisible(false)]
public partial class FolderOptionsPage : c
{
	public static string StatusText;

	private Dictionary<string, SelmeTroItemGroup> categories;

	public override ApplicationSettingsBase Settings => SelmeTroOeCustomFoldersSettings.a();

	static FolderOptionsPage()
	{
		StatusText = "SSMSToolsPack_Custom_Oe";
		// The static constructor sets this context entry before any instance reads Settings.
		SelmeTroOeCustomFoldersSettings.a().Context["ContextValue"] = "OeCustomFolders";
	}

	private bool ShowOptionsDialog()
	{
		bool result = true;
		using (CustomFoldersOptionsDialog dialog = new CustomFoldersOptionsDialog())
		{
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				LoadCategories();
			}
		}
		// Always returns true, whatever the dialog result; the result only decides whether
		// categories are reloaded.
		return result;
	}

	internal static SelmeTroItemGroup FindFolder(string name)
	{
		SelmeTroItemGroup result = null;
		// Matches on the Script attribute, not the name; a Category without Script yields null and
		// never matches. Only the first match is parsed; with no match, null is returned.
		XElement xElement = XDocument.Parse(SelmeTroOeCustomFoldersSettings.a().CustomFolders).Root.Elements("Category").Where((XElement folder) => folder.Attribute("Script")?.Value == name)
			.FirstOrDefault();
		if (xElement != null)
		{
			result = SelmeTroItemGroup.Parse(xElement.ToString());
			return result;
		}
		return result;
	}

	private void LoadCategories()
	{
		categories = new Dictionary<string, SelmeTroItemGroup>();
		foreach (XElement item in XDocument.Parse(SelmeTroOeCustomFoldersSettings.a().CustomFolders).Root.Elements("Category"))
		{
			SelmeTroItemGroup group = SelmeTroItemGroup.Parse(item.ToString());
			if (group != null)
			{
				// Groups that fail to parse are skipped, and a later group whose name repeats an
				// earlier one replaces it.
				categories[group.GetName()] = group;
			}
		}
		// For example, groups whose items give codes {1, 2} and {2, 3} produce the list [1, 2, 3].
		List<int> list = categories.Values.Select((SelmeTroItemGroup group) => group.GetItems().Select((ExplorerState state) => state.c()))
			.SelectMany((IEnumerable<int> codes) => codes)
			.Distinct()
			.ToList();
		TreeView n = base.b.u.n;
		f(list, n);
	}

	public static bool IsInSameContext(INavigableItem ina)
	{
		// True only for a non-null item whose parent exists, is not its own context object, and
		// shares that context's Context value.
		bool num = ina != null && ina.Context.Parent != null && ina.Context.Parent != ina.Context && ina.Context.Context == ina.Context.Parent.Context;
		return num;
	}

	private void EditCustomFolders(string command)
	{
		if (!SelmeTroOeCustomFoldersSettings.a().Enabled)
		{
			MessageBox.Show(Resources.OeCustomFolders_Feature_Disabled, Resources.OeCustomFolders_Feature_Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		TreeNode selectedNode = base.b.u.n.SelectedNode;
		// With nothing selected, no form is shown.
		if (selectedNode == null)
		{
			return;
		}
		SelmeTroCustomFoldersForm form = new SelmeTroCustomFoldersForm(base.b, SSMSToolsPackC.SSMSToolsPackC_packageName, selectedNode);
		try
		{
			if (form.ShowDialog() == DialogResult.OK)
			{
				LoadCategories();
				// The refresh is found by reflection, public or not; a node type without it is
				// simply not refreshed.
				MethodInfo method = selectedNode.GetType().GetMethod("RefreshSynchronous", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (method != null)
				{
					method.Invoke(selectedNode, null);
				}
			}
		}
		finally
		{
			form?.Dispose();
		}
	}

	private void HandleTreeNodeEvent(object sender, TreeViewEventArgs e)
	{
		TreeView treeView = sender as TreeView;
		// Calls from another thread are marshalled to the tree view's UI thread before the node is
		// handled and the view repainted.
		if (treeView.InvokeRequired)
		{
			treeView.Invoke((MethodInvoker)delegate
			{
				j(e.Node as HierarchyTreeNode);
				treeView.Refresh();
			});
		}
		else
		{
			j(e.Node as HierarchyTreeNode);
			treeView.Refresh();
		}
	}

	internal static void CollectNodes(TreeNode a, List<TreeNode> b, SelmeTroItemGroup c)
	{
		// An empty string is passed as the fourth argument.
		l(a, b, c, "");
	}
}
