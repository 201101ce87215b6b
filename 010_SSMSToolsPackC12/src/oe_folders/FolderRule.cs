using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;

/// <summary>
/// Abstract class for defining a condition-body
/// for checking what to do with an object.
/// </summary>
internal abstract class FolderRule
{
    private string id;
    private string title;

    public FolderRule()
    {
        // Each instance gets a fresh GUID, so two rules built from the same XML still have
        // different Ids.
        this.Id = Guid.NewGuid().ToString();
    }

    public virtual string Id
    {
        get { return this.id; }
        private set { this.id = value; }
    }

    public virtual string Title
    {
        get { return this.title; }
        private set { this.title = value; }
    }

    /// <summary>
    /// Factory method for instantiating the right condition body
    /// from an XML configuration.
    /// </summary>
    /// <param name="conditionEl">XML object with configuration details.</param>
    /// <returns>FolderRule object, or NULL.</returns>
    public static FolderRule FromXml(XElement conditionEl)
    {
        FolderRule cond = null;

        // Every attribute read here must exist: a missing one makes Attribute return null and the
        // Value access throws.
        String conditionType = conditionEl.Attribute("conditionType").Value;

        // Object-Name-Filter:
        if (conditionType == "objectNameFilter")
        {
            // Parse value of IsTrue property:
            Object boolEnumPropertyValue =
                Enum.Parse(typeof(C12ConditionTypeEnum),
                conditionEl.Attribute("conditionIfTrue").Value);
            String filter = conditionEl.Attribute("objectNameFilter").Value;

            cond = new ConditionFilter((C12ConditionTypeEnum)boolEnumPropertyValue, filter);

            // Done!
        }
        // File-Name-Filter:
        else if (conditionType == "sqlFileName")
        {
            String fileNameFilter = conditionEl.Attribute("fileNameFilter").Value;
            String fileNameRegex = conditionEl.Attribute("fileNameRegex").Value;

            cond = new NameRangeFilter(fileNameFilter, fileNameRegex);
        }
        else
        {
            // Create NULL object!
            cond = null;
        }

        // An unrecognised conditionType yields null, so callers must check before use.
        return cond;
    }

    public virtual String GetDescription()
    {
        return "";
    }

    /// <summary>
    /// Function that evaluates the object according to the
    /// abstract class.
    /// </summary>
    public virtual bool AppliesTo(INavigableItem explorerItem)
    {
        // The base rule matches every item unless a subclass narrows it.
        return true;
    }

    public string GetTitle()
    {
        return this.Title;
    }
}
