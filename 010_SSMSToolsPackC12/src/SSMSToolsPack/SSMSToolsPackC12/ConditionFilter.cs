/*
 * Holds a condition type and a string value, both set once by the constructor through private
 * setters, and renders them as a display title and as a description. The title formats the enum by
 * its name, while the description writes its integer value and passes the string through
 * SecurityElement.Escape, so characters such as < and & become XML entities.
 */
using System.Security;
using SSMSToolsPackFeatures;
using OeCustomFolders = SSMSToolsPackFeatures.OeCustomFolders;

internal sealed class ConditionFilter : FolderRule
{
    private OeCustomFolders.C12ConditionTypeEnum conditionType;
    private string value;

    public ConditionFilter(OeCustomFolders.C12ConditionTypeEnum conditionType, string value)
    {
        SetValue(value);
        SetConditionType(conditionType);
    }

    public OeCustomFolders.C12ConditionTypeEnum GetConditionType()
    {
        return conditionType;
    }

    private void SetConditionType(OeCustomFolders.C12ConditionTypeEnum conditionType)
    {
        this.conditionType = conditionType;
    }

    public string GetValue()
    {
        return value;
    }

    private void SetValue(string value)
    {
        this.value = value;
    }

    public override string Title
    {
        get
        {
            return string.Format(StringTable.fi(48710), GetConditionType(), GetValue());
        }
    }

    public override string GetDescription()
    {
        return string.Format(StringTable.fi(48715), (int)GetConditionType(), SecurityElement.Escape(GetValue()));
    }
}
