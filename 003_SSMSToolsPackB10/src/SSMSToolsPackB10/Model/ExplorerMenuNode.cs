/*
 * Builds a tree of Object Explorer context-menu entries, each node owning one reusable
 * ToolStripMenuItem whose click runs the node's optional action with its label. When the host
 * assigns Parent, the node's current type is parsed from that node's URN path. GetMenuItems then
 * rebuilds the drop-down recursively, keeping only subtrees whose type filter covers the current
 * type and that have an action or a visible child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using MenuItem = System.Windows.Forms.ToolStripMenuItem;
using EventHandler = System.EventHandler;

[System.Runtime.InteropServices.ComVisible(false)]
public class ExplorerMenuNode : IWinformsMenuHandler, IMenuHandler
{
    EventHandler refreshHandler;
    private ObjectExplorerIntegration.NodeTypes filterTypes;
    private INodeInformation parentNode;
    private List<ExplorerMenuNode> children;
    private MenuActionHandler action;
    private MenuItem menuItem;
    private ObjectExplorerIntegration.NodeTypes currentNodeType;
    private string label;

    /// <summary>
    /// Initializes a new instance of the ExplorerMenuNode class.
    /// </summary>
    public ExplorerMenuNode(string text)
        : this(text, (MenuActionHandler)null)
    {
    }

    /// <summary>
    /// Without explicit node types, the filter is the mask returned by IntConstants.fj(28).
    /// </summary>
    public ExplorerMenuNode(string text, MenuActionHandler handler)
        : this(text, (ObjectExplorerIntegration.NodeTypes)(long)IntConstants.fj(28), handler)
    {
    }

    public ExplorerMenuNode(string text, ObjectExplorerIntegration.NodeTypes nodeTypes)
        : this(text, nodeTypes, (MenuActionHandler)null)
    {
    }

    /// <summary>
    /// The menu item is created once here and wired to InvokeCallback; later rebuilds only refill
    /// its drop-down, so the same item object is reused.
    /// </summary>
    public ExplorerMenuNode(string text, ObjectExplorerIntegration.NodeTypes nodeTypes, MenuActionHandler handler)
    {
        filterTypes = nodeTypes;

        this.children = new List<ExplorerMenuNode>();

        action = handler;
        this.Label = text;

        // Create the actual menu item
        menuItem = new MenuItem(text, null, new EventHandler(this.InvokeCallback));
    }

    public void Clear()
    {
        // Only the logical child list is emptied; entries already placed in the drop-down stay
        // until the next GetMenuItems clears them.
        this.children.Clear();
    }

    public void AddChild(ExplorerMenuNode handler)
    {
        this.children.Add(handler);
    }

    public void AddChildren(IList<ExplorerMenuNode> handlers)
    {
        this.children.AddRange(handlers);
    }

    public void InvokeCallback(object sender, EventArgs e)
    {
        if (action != null)
        {
            // The handler receives the label, which lets one handler serve several nodes and tell
            // them apart.
            action(this.Label);
        }
    }

    public ToolStripItem[] GetMenuItems()
    {
        ToolStripItem[] items = new ToolStripItem[0];

        // Clear all items and create a new list
        menuItem.DropDownItems.Clear();

        // CurrentNodeType is only set by the Parent setter; if Parent was never assigned it is
        // zero, FillChildMenus rejects it, and an empty array is returned.
        if (this.FillChildMenus(CurrentNodeType) == true)
        {
            items = new ToolStripItem[] {
                new ToolStripSeparator(),
                menuItem,
                new ToolStripSeparator()};
        }

        return items;
    }

    public ObjectExplorerIntegration.NodeTypes SupportedNodeTypes
    {
        get
        {
            return filterTypes;
        }
    }

    public ObjectExplorerIntegration.NodeTypes CurrentNodeType
    {
        get
        {
            return currentNodeType;
        }
        private set
        {
            currentNodeType = value;
        }
    }

    /// <summary>
    /// Find and add child menus
    /// </summary>
    bool FillChildMenus(ObjectExplorerIntegration.NodeTypes ForNodeTypes)
    {
#region verify NodeTypes
        // Should this menu be shown
        if ((filterTypes & ForNodeTypes) != ForNodeTypes || ForNodeTypes == 0)
        {
            // Every requested bit must be in the filter: filter 0b0110 with request 0b0010 passes,
            // request 0b0011 fails, and a zero request always fails.
            return false;
        }
#endregion

        foreach (ExplorerMenuNode handler in children)
        {
            // Clearing the child's drop-down before refilling keeps repeated menu openings from
            // stacking duplicate entries.
            handler.menuItem.DropDownItems.Clear();

            // Children are checked against the same node type, so a branch is pruned if its own
            // filter or its subtree rejects it.
            if (handler.FillChildMenus(ForNodeTypes) == false)
            {
                continue;
            }

            // Add the menu items to the drop down menu.
            menuItem.DropDownItems.Add(handler.menuItem);
        }

        // Show menu entry if one or more handlers exists below it, or this entry has a handler 
        if (menuItem.DropDownItems.Count > 0 || action != null)
        {
            // A leaf with no action and no visible children returns false, so empty submenus are
            // hidden.
            return true;
        }

        return false;
    }

    public string Label
    {
        get
        {
            return this.label;
        }
        private set
        {
            this.label = value;
        }
    }

    #region IMenuHandler
    /// <summary>
    /// Returns no command ID; the entries this class shows are built in GetMenuItems.
    /// </summary>
    public System.ComponentModel.Design.CommandID ContextMenuID
    {
        get { return null; }
    }

    public void DoDefaultAction()
    {
    }

    public void FillMenuCommands(System.ComponentModel.Design.IMenuCommandService menuService)
    {
    }

    public event EventHandler OnRefresh
    {
        add { this.refreshHandler += value; }
        remove { this.refreshHandler -= value; }
    }

    public INodeInformation Parent
    {
        get
        {
            return parentNode;
        }
        set
        {
            parentNode = value;

            // The parsed type is what GetMenuItems filters on, so Parent must be set before menus
            // are requested.
            CurrentNodeType = ObjectExplorerIntegration.ParseNodeType(new NodeInfoWrapper(value).UrnPath);
        }
    }

    public void InvokeProperties()
    {
    }

    public void UpdateMenuCommandsStatus(System.ComponentModel.Design.MenuCommand menuCommand)
    {
    }
    #endregion

    public delegate void MenuActionHandler(string text);
}
