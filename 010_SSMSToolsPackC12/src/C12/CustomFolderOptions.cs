/*
 * Lets the user define custom folders that group Object Explorer nodes, keeping their definitions
 * as XML in the shared C12OeCustomFoldersSettings instance. A button on the Object Explorer bar
 * opens an editor dialog, and accepting it reloads the in-memory folders dictionary from that XML.
 * AddFolder adds a folder for the selected tree node, and PopulateFolder later fills a folder node
 * from pendingNodes. The nested classes hold the state that the matching predicates, selectors and
 * node builders need.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;
using System.Reflection;
using System.Xml.Linq;
using System.Collections.Generic;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class CustomFolderOptions : FeatureBase
{
	private Delegate callback;
	private KeyValuePair<int, List<HierarchyTreeNode>> pendingNodes;
	/// <summary>
	/// Folder definitions keyed by title or filter text; a later definition with the same key
	/// replaces the earlier one.
	/// </summary>
	private Dictionary<string, PageCache2> folders;

	static CustomFolderOptions()
	{
		C12OeCustomFoldersSettings.Default().Context[""] = "";
	}

	public override System.Configuration.ApplicationSettingsBase CurrentSettings
	{
		get	{ return C12OeCustomFoldersSettings.Default(); }
	}
	
	/// <summary>
	/// Adds nothing when the Object Explorer bar is null, so no button exists and EditFolders
	/// cannot be reached from it.
	/// </summary>
	private void RegisterCommand()
	{
		if (base.Package.Commands.ObjectExplorerBar != null) {
			var bar = base.Package.Commands.Builder.AddPopup(base.Package.Commands.ObjectExplorerBar, "OeCustomFolder").CommandBar;

			Match2 button = base.Package.Commands.Builder.AddButton(vsCommandControlType.vsCommandControlTypeButton, "Custom Folder", "Custom Folder", "", false, "");
			button.AddTo(bar);
			button.SetClickHandler(new Match2.ClickHandler(this.EditFolders));
		}
	}
	
	/// <summary>
	/// Returns true whatever the dialog result; the folders are reloaded only when the dialog
	/// closes with OK.
	/// </summary>
	private bool EditFolders()
	{
		bool result = true;

		using (var p = new GridForm2()) {
			if (p.ShowDialog() == DialogResult.OK) {
				this.LoadFolders();
			}
		}

		return result;
	}
	
	/// <summary>
	/// Takes the first "folder" element whose "id" attribute equals folderId. An element with no id
	/// yields null for the comparison, so it matches only a null folderId. Returns null when
	/// nothing matches.
	/// </summary>
	internal static PageCache2 FindFolder(string folderId)
	{
		var filter = new FolderNameFilter();
		filter.FolderName = folderId;

		XElement p = System.Linq.Enumerable.FirstOrDefault(XDocument.Parse(C12OeCustomFoldersSettings.Default().CustomFolders).Root.Elements("folder").Where(filter.MatchesName));

		if (p != null)
			return PageCache2.FromXml(p.ToString());

		return null;
	}
	
	private void LoadFolders()
	{
		// Builds a new dictionary instead of clearing the old one, so the whole set is replaced on
		// every reload.
		folders = new Dictionary<string, PageCache2>();

		foreach (XElement p in XDocument.Parse(C12OeCustomFoldersSettings.Default().CustomFolders).Root.Elements("entry")) {
			var x = PageCache2.FromXml(p.ToString());

			if (x != null) {
				// Entries that parse to null are skipped, and a repeated title overwrites the
				// earlier entry.
				folders[x.GetTitle()] = x;
			}
		}
	}
	
	/// <summary>
	/// Returns true only when the item has a parent context other than its own and both contexts,
	/// cast to INodeContext, expose the same Context value.
	/// </summary>
	public static bool IsSameContext(INavigableItem item)
	{
		bool result = false;

		if (item != null && item.Context.Parent != null && item.Context.Parent != item.Context)
			result = ((INodeContext)item.Context).Context == ((INodeContext)item.Context.Parent).Context;

		return result;
	}
	
	private void AddFolder(string name)
	{
		// When the feature is disabled, the user gets a warning and no dialog opens.
		if (!C12OeCustomFoldersSettings.Default().Enabled) {
			MessageBox.Show("Custom folders are currently disabled.  Update the OE Custom Folder settings under Tools|Options to use custom folders", "SSMSToolsPack", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}

		TreeView tree = base.Package.ObjectExplorer.Tree;

		if (tree.SelectedNode == null)
			return;

		using (var p = new C12CustomFoldersForm(base.Package, "New Custom Folder", tree.SelectedNode)) {
			if (p.ShowDialog() == DialogResult.OK) {
				// Relies on LoadFolders having already created the dictionary. An existing folder
				// with the same filter text is overwritten.
				folders[p.FilterText] = p.GetSettings();

				// Looks up the node's non-public Refresh method by reflection, so the tree can
				// redraw with the new folder; if the method is missing, no refresh happens.
				MethodInfo x = tree.SelectedNode.GetType().GetMethod("Refresh", BindingFlags.Instance | BindingFlags.NonPublic);

				if (x != null) {
					x.Invoke(tree.SelectedNode, null);
				}
			}
		}
	}
	
	private void PopulateFolder(System.Windows.Forms.TreeNode parent, string key)
	{
		// Does nothing for a key that has no folder definition.
		if (folders.ContainsKey(key)) {
			PageCache2 p = folders[key];
			// Copies the pending HierarchyTreeNode list into a new list of TreeNode and passes it
			// with the folder definition to AddFolderNodes.
			AddFolderNodes(base.Package.ObjectExplorer, parent, System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<System.Windows.Forms.TreeNode>(pendingNodes.Value)), p);
		}
	}

	/// <summary>
	/// Holds the id that the FindFolder predicate compares against.
	/// </summary>
	private sealed class FolderNameFilter
	{
		public string FolderName;

		internal bool MatchesName(XElement element)
		{
			XAttribute p = element.Attribute("id");
			return ((p == null) ? null : p.Value) == FolderName;
		}
	}

	private sealed class FolderNodeContext
	{
		public CustomFolderOptions owner;
		public HierarchyTreeNode ParentNode;
		public string FolderKey;

		internal void AddToParent()
		{
			// Fills the folder under the parent of ParentNode, not under ParentNode itself.
			owner.PopulateFolder(((System.Windows.Forms.TreeNode)this.ParentNode).Parent, this.FolderKey);
		}
	}

	private sealed class FolderItemFactory
	{
		public PageCache2 Folder;
		public System.Windows.Forms.TreeNode ParentTreeNode;

		/// <summary>
		/// Pairs each item/node couple with its same-context flag and with the group that
		/// Folder.FindNode returns for the item.
		/// </summary>
		internal Triple<Couple<INavigableItem, System.Windows.Forms.TreeNode>, bool, ItemGroup> CreateFilter(Couple<INavigableItem, System.Windows.Forms.TreeNode> pair)
		{
			return new Triple<Couple<INavigableItem, System.Windows.Forms.TreeNode>, bool, ItemGroup>(pair, CustomFolderOptions.IsSameContext(pair.First()), Folder.FindNode(pair.First()));
		}

		internal void AddChildNode(System.Windows.Forms.TreeNode node)
		{
			ParentTreeNode.Nodes.Add(node);
		}
	}

	private sealed class MenuItemTextFilter
	{
		/// <summary>
		/// Its third element is compared with the item text and its fourth element supplies the
		/// folder name.
		/// </summary>
		public Quad<Couple<INavigableItem, System.Windows.Forms.TreeNode>, bool, string, ItemGroup> Context;

		internal bool MatchesItemText(ExplorerNode node)
		{
			return node.Text == Context.Third();
		}

		internal bool MatchesFolderText(ExplorerNode node)
		{
			return node.Text == Context.Fourth().GetName();
		}
	}

	private sealed class MenuItemPredicateFilter
	{
		public Triple<Couple<INavigableItem, System.Windows.Forms.TreeNode>, bool, ItemGroup> Predicate;

		internal bool MatchesPredicateText(ExplorerNode node)
		{
			return node.Text == Predicate.Third().GetName();
		}
	}

	[Serializable]
	private sealed class FolderPredicateCache
	{
		public static readonly CustomFolderOptions.FolderPredicateCache Instance = new CustomFolderOptions.FolderPredicateCache();
		public static Func<System.Windows.Forms.TreeNode, Couple<INavigableItem, System.Windows.Forms.TreeNode>> SelectNodeWrapper;
		public static Func<Quad<Couple<INavigableItem, System.Windows.Forms.TreeNode>, bool, string, ItemGroup>, ItemGroup> SelectFolderWrapper;
		public static Func<ExplorerNode, string> TextSelector;
		public static Func<Triple<Couple<INavigableItem, System.Windows.Forms.TreeNode>, bool, ItemGroup>, ItemGroup> SelectResultWrapper;
		public static Func<ExplorerNode, string> TextOfItem;
		public static Func<ExplorerNode, bool> ItemFilter;

		internal Couple<INavigableItem, System.Windows.Forms.TreeNode> CreateNavigableNode(System.Windows.Forms.TreeNode node)
		{
			return new Couple<INavigableItem, System.Windows.Forms.TreeNode>(CustomFolderOptions.GetNavigableItem(node), node);
		}

		internal ItemGroup GetFolderResult(Quad<Couple<INavigableItem, System.Windows.Forms.TreeNode>, bool, string, ItemGroup> quad)
		{
			return quad.Fourth();
		}

		internal string GetItemText(ExplorerNode node)
		{
			return node.Text;
		}

		internal ItemGroup GetPredicateResult(Triple<Couple<INavigableItem, System.Windows.Forms.TreeNode>, bool, ItemGroup> triple)
		{
			return triple.Third();
		}

		internal string GetItemLabel(ExplorerNode node)
		{
			return node.Text;
		}

		/// <summary>
		/// Counts a node as a custom item only when it implements ITrackable.
		/// </summary>
		internal bool IsCustomItem(ExplorerNode node)
		{
			return node is ITrackable;
		}
	}
}
