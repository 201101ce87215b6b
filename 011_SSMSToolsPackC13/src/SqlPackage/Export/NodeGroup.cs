using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Security;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// Holds a named list of folder filters, each instance identified by its own GUID key.
/// </summary>
internal sealed class NodeGroup
{
    IList<FolderFilter> children;
    string name;
    string key;

    #region MyRegion
    public NodeGroup(string a)
    {
        this.SetName(a);
        this.children = new List<FolderFilter>();
        // The key is not written by ToXml, so a group reloaded through FromXml gets a different
        // key.
        var id = Guid.NewGuid();
        this.SetKey(id.ToString());
    }

    public string GetName()
    {
        return this.name;
    }

    public void SetName(string a)
    {
        this.name = a;
    }

    public string GetKey()
    {
        return this.key;
    }

    private void SetKey(string a)
    {
        this.key = a;
    }

    public IEnumerable<FolderFilter> GetChildren()
    {
        return this.children;
    }

    public void AddChild(FolderFilter a)
    {
        // Null filters are dropped here, so callers such as FromXml can pass results in without
        // checking them.
        if (a != null)
            this.children.Add(a);
    }

    public void RemoveChild(FolderFilter a)
    {
        this.children.Remove(a);
    }

    public void ClearChildren()
    {
        this.children.Clear();
    }

    public static NodeGroup FromXml(XElement a)
    {
        // Elements with any other name yield null; a Server element also needs a Name attribute.
        if (a.Name != "Server")
            return null;
        var group = new NodeGroup(a.Attribute("Name").Value);
        foreach (var element in a.Elements())
        {
            // Every child element is handed to FolderFilter.FromXml, whatever its name.
            var filter = FolderFilter.FromXml(element);
            group.AddChild(filter);
        }
        return group;
    }

    public string ToXml()
    {
        // Only the name is escaped here; each child's definition is appended as it comes.
        var xml = "<Server Name=\"" + SecurityElement.Escape(this.GetName()) + "\">";
        foreach (var child in children)
            xml += child.GetDefinition();
        return xml + "</Server>";
    }

    public bool Contains(INavigableItem a)
    {
        // An empty group matches no item.
        foreach (var child in children)
            if (child.IsMatch(a))
                return true;
        return false;
    }

    public string ToSummary()
    {
        var summary = "";
        // Each label ends with a newline; with no children the summary is empty.
        foreach (var child in children)
            summary += child.Label + Environment.NewLine;
        return summary;
    }

    public ObjectNode CreateTreeNode()
    {
        // The node's Name carries the key, and the group itself is attached as its value.
        var node = new ValueHolder(this.GetName())
        {
            Name = this.GetKey(),
            ImageKey = "server.bmp", SelectedImageKey = "server.bmp",
            ToolTipText = this.ToSummary()
        };
        node.SetValue(this);
        return node;
    }
    #endregion
}
