/*
 * Holds a title, a description, an enabled flag and a list of item groups, with one shared empty,
 * disabled instance. Groups are added and removed by reference and looked up by matching item or
 * by label; each group writes and reads its own XML through ItemGroup.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Xml.Linq;

internal sealed class PageCache2
{
    /// <summary>
    /// Shared instance starts with empty title and description and disabled, but its group list can
    /// still be changed.
    /// </summary>
    public static readonly PageCache2 Instance = new PageCache2("", "", false);

    private List<ItemGroup> mCgList = new List<ItemGroup>();
    private string mTitle;
    private bool mEnabled;
    private string mDescription;

    public PageCache2(string title, string description, bool enabled)
    {
        SetTitle(title);
        SetEnabled(enabled);
        SetDescription(description);
    }

    public string GetTitle()
    {
        return mTitle;
    }

    private void SetTitle(string title)
    {
        this.mTitle = title;
    }

    public bool IsEnabled()
    {
        return mEnabled;
    }

    public void SetEnabled(bool enabled)
    {
        this.mEnabled = enabled;
    }

    public string GetDescription()
    {
        return mDescription;
    }

    private void SetDescription(string description)
    {
        this.mDescription = description;
    }

    /// <summary>
    /// Null is ignored; the same group can be added twice, and RemoveNode then drops only the first
    /// copy.
    /// </summary>
    public void AddNode(ItemGroup cgForUndo)
    {
        if (cgForUndo != null)
        {
            mCgList.Add(cgForUndo);
        }
    }

    public ItemGroup FindNode(INavigableItem sender)
    {
        // Returns the first group whose HasMatchingItem accepts the sender, or null when none do.
        var cg = mCgList.Where(x => x.HasMatchingItem(sender)).FirstOrDefault();
        return cg;
    }

    public ItemGroup FindByName(string connectionGroupName)
    {
        // Case-sensitive label comparison; the first match wins, null if none.
        var cg = mCgList.Where(x => x.GetLabel() == connectionGroupName).FirstOrDefault();
        return cg;
    }

    public IList<ItemGroup> GetNodes()
    {
        // Returns the live list, so changes made by the caller alter this cache.
        return mCgList;
    }

    public void RemoveNode(ItemGroup cgForUndo)
    {
        if (cgForUndo != null)
        {
            mCgList.Remove(cgForUndo);
        }
    }

    public string ToXml()
    {
        // Title and description are XML-escaped; the flag is written as True or False.
        string results = string.Format(@"
                <CGLink>
                    <cgname>{0}</cgname>
                    <color>{1}</color>
                    <commentInConnections>{2}</commentInConnections>
                ", SecurityElement.Escape(GetTitle()), SecurityElement.Escape(GetDescription()), IsEnabled());

        foreach (ItemGroup cg in this.mCgList)
        {
            results += cg.ToXml();
        }

        results += @"
                </CGLink>
                ";

        return results;
    }

    public static PageCache2 FromXml(string xml)
    {
        PageCache2 results = null;

        XDocument doc = XDocument.Parse(xml);

        // Values are read as attributes of the root; a blank title or description yields null
        // instead of a cache.
        var title = doc.Root.Attribute("cgname").Value;
        if (string.IsNullOrWhiteSpace(title))
        {
            return null;
        }
        var description = doc.Root.Attribute("color").Value;
        if (string.IsNullOrWhiteSpace(description))
        {
            return null;
        }
        // bool.Parse accepts true or false in any case and throws FormatException on other text.
        var enabled = bool.Parse(doc.Root.Attribute("commentInConnections").Value);

        results = new PageCache2(title, description, enabled);

        foreach (var element in doc.Root.Elements())
        {
            // Only child elements named Literals.ElementGroup become groups; others are skipped.
            if (element.Name == Literals.ElementGroup)
            {
                var cg = ItemGroup.FromXml(element);
                results.AddNode(cg);
            }
        }
        return results;
    }
}
