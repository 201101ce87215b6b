/*
 * Defines the base for Object Explorer folder filters: each instance gets a new GUID string as its
 * Id, and FromXml rebuilds a filter from an XML element, choosing FolderCondition or
 * RangeCondition by the element's local name. Subclasses may override Id, Label, GetDefinition and
 * IsMatch; the base versions give an empty definition and a match decided by a TableAccessor
 * value.
 */
using System;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;

internal abstract class FolderFilter
{
    private string id;

    private string label;

    public FolderFilter()
    {
        // A new id is made on every construction, so two filters rebuilt from the same XML still
        // have different ids.
        Guid newId = Guid.NewGuid();
        Id = newId.ToString();
    }

    public virtual string Id
    {
        get
        {
            return id;
        }
        private set
        {
            id = value;
        }
    }

    public virtual string Label
    {
        get
        {
            return label;
        }
        private set
        {
            label = value;
        }
    }

    public static FolderFilter FromXml(XElement element)
    {
        string kind = element.Name.LocalName;
        if (kind == StringTable.fh(54062))
        {
            // Enum.Parse throws if the attribute text is not a ConditionTypeEnum member, and a
            // missing attribute throws when Value is read on null.
            object conditionType = Enum.Parse(typeof(ConditionTypeEnum), element.Attribute(StringTable.fh(54067)).Value);
            string conditionLabel = element.Attribute(StringTable.fh(54068)).Value;
            return new FolderCondition((ConditionTypeEnum)conditionType, conditionLabel);
        }
        if (kind == StringTable.fh(54073))
        {
            string first = element.Attribute(StringTable.fh(54074)).Value;
            string second = element.Attribute(StringTable.fh(54079)).Value;
            return new RangeCondition(first, second);
        }
        // Any other element name yields null, so callers must check the result.
        return null;
    }

    public virtual string GetDefinition()
    {
        return "";
    }

    public virtual bool IsMatch(INavigableItem item)
    {
        return TableAccessor.IntAt(0) != 0;
    }

    public string GetDisplayText()
    {
        return Label;
    }
}
