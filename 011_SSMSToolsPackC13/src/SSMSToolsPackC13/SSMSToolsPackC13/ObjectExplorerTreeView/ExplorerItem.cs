/*
 * Wraps a navigable item as an Object Explorer node, storing the result of
 * NodeResolver.IsSameContextAsParent for it and, optionally, the folder it belongs to.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class ExplorerItem : ObjectNode
{
	private FolderCollection parent;

	private bool isExpanded;

	private INavigableItem item;

	public ExplorerItem()
	{
	}

	public ExplorerItem(string text, INavigableItem navigableItem)
		: base(text)
	{
		// The flag is computed from the item when the node is built, and RefreshText later just
		// reports it.
		SetIsExpanded(NodeResolver.IsSameContextAsParent(navigableItem));
		SetItem(navigableItem);
	}

	public ExplorerItem(string text, INavigableItem navigableItem, FolderCollection folder)
		: this(text, navigableItem)
	{
		parent = folder;
	}

	public bool RefreshText()
	{
		return isExpanded;
	}

	protected void SetIsExpanded(bool value)
	{
		isExpanded = value;
	}

	public INavigableItem GetLabel()
	{
		return item;
	}

	private void SetItem(INavigableItem value)
	{
		item = value;
	}

	public FolderCollection GetParent()
	{
		// With no folder set, callers get FolderCollection.Default instead of null.
		return parent ?? FolderCollection.Default;
	}

	public void SetParent(FolderCollection value)
	{
		parent = value;
	}
}
