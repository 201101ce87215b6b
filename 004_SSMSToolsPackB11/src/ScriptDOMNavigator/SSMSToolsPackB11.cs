using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using MenuCommand = System.ComponentModel.Design.MenuCommand;

[ComVisible(false)]
public class ExplorerMenuNode : IWinformsMenuHandler, IMenuHandler
{
    public delegate void ArgumentHandler(string argument);
    private INodeInformation parentNode;
    private List<ExplorerMenuNode> children;
    private ArgumentHandler handler;
    private ToolStripMenuItem menuItem;
    private ExplorerNodeBridge.NodeTypes activeNodeTypes;
    private ExplorerNodeBridge.NodeTypes supportedNodeTypes;
    private string commandArgument;
    private EventHandler onRefresh;
    public ExplorerMenuNode(string text) : this(text, (ArgumentHandler)null)
    {
    }
    public ExplorerMenuNode(string text, ArgumentHandler argumentHandler) : this(text, ExplorerNodeBridge.NodeTypes.All, argumentHandler)
    {
    }
    public ExplorerMenuNode(string text, ExplorerNodeBridge.NodeTypes nodeTypes) : this(text, nodeTypes, (ArgumentHandler)null)
    {
    }
    public ExplorerMenuNode(string text, ExplorerNodeBridge.NodeTypes nodeTypes, ArgumentHandler argumentHandler)
    {
        SupportedNodeTypes = nodeTypes;
        children = new List<ExplorerMenuNode>();
        menuItem = new ToolStripMenuItem(text, (Image)null, OnMenuItemClick);
        handler = argumentHandler;
        CommandArgument = text;
    }
    public void ClearChildren()
    {
        children.Clear();
    }
    public void AddChild(ExplorerMenuNode child)
    {
        children.Add(child);
    }
    public void AddChildren(IList<ExplorerMenuNode> items)
    {
        children.AddRange(items);
    }
    public void OnMenuItemClick(object sender, EventArgs e)
    {
        if (handler != null)
        {
            handler(CommandArgument);
        }
    }
    public ToolStripItem[] GetMenuItems()
    {
        ToolStripItem[] items;
        menuItem.DropDownItems.Clear();
        if (this.PopulateMenu(this.ActiveNodeTypes))
        {
            ToolStripItem[] separated = { new ToolStripSeparator(), menuItem, new ToolStripSeparator() };
            items = separated;
        }
        else
        {
            items = new ToolStripItem[0];
        }
        return items;
    }
    public ExplorerNodeBridge.NodeTypes ActiveNodeTypes
    {
        get
        {
            return activeNodeTypes;
        }
        private set
        {
            activeNodeTypes = value;
        }
    }
    public ExplorerNodeBridge.NodeTypes SupportedNodeTypes
    {
        get
        {
            return this.supportedNodeTypes;
        }
        private set
        {
            this.supportedNodeTypes = value;
        }
    }
    private bool PopulateMenu(ExplorerNodeBridge.NodeTypes nodeTypes)
    {
        bool result;
        if ((long)this.SupportedNodeTypes != -1L)
        {
            if ((this.SupportedNodeTypes & nodeTypes) != nodeTypes || nodeTypes == 0)
            {
                return false;
            }
        }
        foreach (ExplorerMenuNode child in this.children)
        {
            child.menuItem.DropDownItems.Clear();
            if (child.PopulateMenu(nodeTypes))
            {
                this.menuItem.DropDownItems.Add(child.menuItem);
            }
        }
        if (this.menuItem.DropDownItems.Count <= 0 && this.handler == null)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }
    public string CommandArgument
    {
        get
        {
            return this.commandArgument;
        }
        private set
        {
            this.commandArgument = value;
        }
    }
    public CommandID ContextMenuID
    {
        get
        {
            CommandID result = null;
            return result;
        }
    }
    public void DoDefaultAction()
    {
    }
    public void FillMenuCommands(IMenuCommandService menuCommandService)
    {
    }
    public void InvokeProperties()
    {
    }
    public event EventHandler OnRefresh
    {
        add
        {
            EventHandler previous;
            EventHandler current = this.onRefresh;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.onRefresh, combined, previous);
            }
            while (current != previous);
        }
        remove
        {
            EventHandler previous;
            EventHandler current = this.onRefresh;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange<EventHandler>(ref this.onRefresh, remaining, previous);
            }
            while (current != previous);
        }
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
            this.ActiveNodeTypes = ExplorerNodeBridge.ParseNodeType(new NodeChange(value).d);
        }
    }
    public void UpdateMenuCommandsStatus(MenuCommand command)
    {
    }
}
