/*
 * Defines two Object Explorer node types: a bare node that also implements IDatabaseNode, and a
 * node that carries an INavigableItem, a loaded flag and an optional group. The loaded flag comes
 * from FolderOptionsPage.IsInSameContext on the item at construction, and a missing group falls
 * back to SelmeTroItemGroup.Default.
 */
using SelmeTro;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class AspectEntryPoint : ObjectExplorerNode, IDatabaseNode
{
    public AspectEntryPoint() : base()
    {
    }

    public AspectEntryPoint(string name) : base(name)
    {
    }
}

internal sealed class NavigableItemNode : ObjectExplorerNode
{
    private SelmeTroItemGroup mGroup;
    private bool mLoaded;
    private INavigableItem _item;

    public NavigableItemNode() : base()
    {
    }

    public NavigableItemNode(string name, INavigableItem navigableItem) : base(name)
    {
        SetLoaded(FolderOptionsPage.IsInSameContext(navigableItem));
        SetNavigableItem(navigableItem);
    }

    /// <summary>
    /// Chains to the two-argument constructor, so the loaded flag and item are set before the group
    /// is stored.
    /// </summary>
    public NavigableItemNode(string sid, INavigableItem navigableItem, SelmeTroItemGroup group) : this(sid, navigableItem)
    {
        mGroup = group;
    }

    /// <summary>
    /// Only returns the loaded flag set at construction or by SetLoaded.
    /// </summary>
    public bool UpdateText()
    {
        return mLoaded;
    }

    protected void SetLoaded(bool b)
    {
        mLoaded = b;
    }

    /// <summary>
    /// Returns the stored navigable item itself, not a string.
    /// </summary>
    public INavigableItem GetDisplayName()
    {
        return _item;
    }

    private void SetNavigableItem(INavigableItem navigableItem)
    {
        _item = navigableItem;
    }

    public SelmeTroItemGroup GetParent()
    {
        SelmeTroItemGroup result;
        // A node built without a group, or given null through SetParent, reports
        // SelmeTroItemGroup.Default instead of null.
        if (mGroup != null)
        {
            result = mGroup;
        }
        else
        {
            result = SelmeTroItemGroup.Default;
        }
        return result;
    }

    public void SetParent(SelmeTroItemGroup group)
    {
        mGroup = group;
    }
}
