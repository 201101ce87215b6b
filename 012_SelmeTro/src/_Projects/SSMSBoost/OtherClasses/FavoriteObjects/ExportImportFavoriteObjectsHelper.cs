/*
 * Keeps a list of CustomFolder entries plus resume and filter settings. Entries change only
 * through the shared Ents list. GetAsXml builds one root element from the settings and the entry
 * labels. IsEnabled asks the entries whether a selected Object Explorer item is handled.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;

internal sealed partial class ExplorerState
{
    public BindingList<CustomFolder> Ents { get; }
    public string AutoResumeEntryID { get; set; }
    public int ResumeIntervalInSecs { get; set; }
    public string LastExecutions { get; private set; }
    public int NewFilterEnabled { get; set; }
    public int NewConnectionsFilteringType { get; set; }
    public bool NewTemporarilyPausedEnabled { get; set; }

    public void AddEntry(CustomFolder entry)
    {
        // Null entries are dropped silently, so this method never adds a null to Ents.
        if (entry != null)
            this.Ents.Add(entry);
    }

    public void RemoveEntry(CustomFolder entry)
    {
        this.Ents.Remove(entry);
    }

    public void ClearEntries()
    {
        this.Ents.Clear();
    }

    public string GetAsXml()
    {
        // Only AutoResumeEntryID is escaped; the other values are numbers, or "1"/"0" for the
        // paused flag.
        string res = string.Format("<root>" +
            @"<easr>{0}</easr>" +
            @"<eari>{1}</eari>" +
            @"<abhh>{2}</abhh>" +
            @"<clfile>{3}</clfile>" +
            @"<ucfiuir>{4}</ucfiuir>",
            System.Security.SecurityElement.Escape(this.AutoResumeEntryID),
            this.ResumeIntervalInSecs,
            this.NewFilterEnabled,
            this.NewConnectionsFilteringType,
            (this.NewTemporarilyPausedEnabled ? 1 : 0) == 1 ? "1" : "0");
        // Entry labels are appended unchanged after the settings and before the closing root tag.
        foreach (CustomFolder entry in this.Ents)
            res += entry.GetLabel();
        res += @"</root>";

        return res;
    }

    public bool IsEnabled(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INavigableItem objectExplorerSelectedItem)
    {
        foreach (CustomFolder entry in Ents)
        {
            // The first match returns; entries flagged ToBeDeleted are skipped even if they could
            // handle the item.
            if (!entry.ToBeDeleted && entry.CanHandle(objectExplorerSelectedItem, this.NewTemporarilyPausedEnabled))
                return true;
        }

        return false;
    }

    public string ConcatenateAllEntryObjectsToText()
    {
        string res = "";
        // Every name gets a trailing newline, so two entries give "A\nB\n", and an empty list
        // gives "".
        foreach (CustomFolder entry in Ents)
            res += entry.Name + System.Environment.NewLine;

        return res;
    }
}
