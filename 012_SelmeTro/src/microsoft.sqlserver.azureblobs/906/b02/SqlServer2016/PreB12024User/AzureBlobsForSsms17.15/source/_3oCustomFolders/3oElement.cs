/*
 * Serves as the base for Object Explorer custom folders, and each instance receives a new GUID
 * string as its Id when constructed. FromXml rebuilds a folder from an XML element by reading its
 * Type attribute. Subclasses override GetLabel and CanHandle; the base returns an empty label and
 * matches no item.
 */
using System;
using System.Xml.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using SSMSToolsPackFeatures.OeCustomFolders;

abstract class CustomFolder
{
    public CustomFolder()
    {
        //generate unique ID
        Id = Guid.NewGuid().ToString();
    }

    private string p_id;
    public virtual string Id
    {
        get { return p_id; }
        private set { p_id = value; }
    }

    private string p_name;

    /// <summary>
    /// Name of custom folder (icon) to be shown in OE
    /// </summary>
    public virtual string Name
    {
        get { return p_name; }
        private set { p_name = value; }
    }

    private bool p_toBeDeleted;

    /// <summary>
    /// Report if item should be deleted
    /// </summary>
    public bool ToBeDeleted
    {
        get { return p_toBeDeleted; }
        set { p_toBeDeleted = value; }
    }

    public static CustomFolder FromXml(XElement pe)
    {
        CustomFolder fi;
        // If the Type attribute is missing, Attribute returns null and reading Value throws
        // NullReferenceException.
        switch (pe.Attribute("Type").Value)
        {
            case ("Condition"):
                // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
                // is not in SelmeTroConditionTypeEnum.
                var conditionType = Enum.Parse(typeof(SelmeTroConditionTypeEnum), pe.Attribute("ConditionType").Value);
                var regexPattern = pe.Attribute("RegexPattern").Value;

                fi = new CustomFolderCondition((SelmeTroConditionTypeEnum)conditionType, regexPattern);
                break;
            case ("Icon"):
                var iconType = pe.Attribute("IconType").Value;
                var prop = pe.Attribute("PropertyName").Value;
                fi = new NameValueSetting(iconType, prop);
                break;
            default:
                // Any other Type value yields null, so callers must check the result.
                fi = null;
                break;
        }

        return fi;
    }

    /// <summary>
    /// Names displayed inside OE
    /// </summary>
    public virtual string GetLabel()
    {
        return "";
    }

    public virtual bool CanHandle(INavigableItem fi, bool alternativeMode)
    {
        return false;
    }

    public string GetName()
    {
        return this.Name;
    }
}
