/*
 * Wraps a navigable item in an Object Explorer node, storing whether the item shares the current
 * context as its loaded flag. It also keeps an optional parent page cache, which falls back to a
 * shared instance when unset.
 */
using System;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class NavigableObjectNode : ExplorerNode
{
    private PageCache2 parentFolder;
    private bool isLoaded;
    private INavigableItem navigableItem;
    public NavigableObjectNode()
    {
    }
    public NavigableObjectNode(String nodePath, INavigableItem navigableItem) : base(nodePath)
    {
        // The loaded state is decided once here; after construction only SetIsLoaded changes it.
        this.SetIsLoaded(CustomFolderOptions.IsSameContext(navigableItem));
        this.SetNavigableItem(navigableItem);
    }
    public NavigableObjectNode(String nodePath, INavigableItem navigableItem, PageCache2 parentFolder) : this(nodePath, navigableItem)
    {
        this.parentFolder = parentFolder;
    }

    public bool RefreshText()
    {
        return isLoaded;
    }

    protected void SetIsLoaded(bool value)
    {
        this.isLoaded = value;
    }

    public INavigableItem GetLabel()
    {
        return navigableItem;
    }

    private void SetNavigableItem(INavigableItem value)
    {
        navigableItem = value;
    }

    public PageCache2 GetParentFolder()
    {
        // A null parent, as left by the two-argument constructor, yields PageCache2.Instance.
        return this.parentFolder ?? PageCache2.Instance;
    }

    public void SetParentFolder(PageCache2 value)
    {
        this.parentFolder = value;
    }
}
