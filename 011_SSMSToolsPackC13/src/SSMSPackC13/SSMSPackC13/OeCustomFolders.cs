/*
 * Defines two Object Explorer folder filters, each giving a display label and a one-element XML
 * definition string. FolderCondition holds a condition type and a value for a name-length rule.
 * RangeCondition matches items whose name lies in a case-insensitive, culture-invariant range.
 */
using System;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using OeCustomFolders = SSMSToolsPackFeatures.OeCustomFolders;

internal sealed class FolderCondition : FolderFilter
{
    public FolderCondition(OeCustomFolders.ConditionTypeEnum type, string value)
    {
        SetValue(value);
        SetConditionType(type);
    }

    OeCustomFolders.ConditionTypeEnum type;
    string value;

    public OeCustomFolders.ConditionTypeEnum GetConditionType()
    {
        return type;
    }

    private void SetConditionType(OeCustomFolders.ConditionTypeEnum type)
    {
        this.type = type;
    }

    public string GetValue()
    {
        return value;
    }

    private void SetValue(string value)
    {
        this.value = value;
    }

    public override string Label
    {
        get
        {
            // The label shows the enum member's name, while the definition stores its integer
            // value.
            return String.Format("Name length is {0} {1}", GetConditionType(), GetValue());
        }
    }

    public override string GetDefinition()
    {
        // Escaping the value keeps quotes, ampersands and angle brackets from breaking the
        // attribute.
        return String.Format(@"<StringLength type=""{0}"" value=""{1}"" />",
            ((int)GetConditionType()).ToString(),
            SecurityElement.Escape(GetValue()));
    }
}

internal sealed class RangeCondition : FolderFilter
{
    public RangeCondition(string comparedDataBase, string comparedToDataBase)
    {
        this.comparedDataBase = comparedDataBase;
        this.comparedToDataBase = comparedToDataBase;
    }

    string comparedDataBase;
    string comparedToDataBase;

    public override string Label
    {
        get
        {
            return String.Format(
                "{0} < Name < {1}",
                comparedDataBase,
                comparedToDataBase
                );
        }
    }

    public override bool IsMatch(INavigableItem navigableItem)
    {
        // The lower bound is inclusive: with from "A", the name "a" passes because case is
        // ignored.
        if (string.Compare(navigableItem.Name, comparedDataBase, StringComparison.InvariantCultureIgnoreCase) >= 0)
        {
            // The upper bound is exclusive: with to "C", "b" matches but "c" does not.
            return string.Compare(comparedToDataBase, navigableItem.Name, StringComparison.InvariantCultureIgnoreCase) > 0;
        }
        return false;
    }

    public override string GetDefinition()
    {
        // Both bounds are escaped before being placed in the attributes.
        return String.Format(
            @"<StringComparison from=""{0}"" to=""{1}"" />",
            SecurityElement.Escape(comparedDataBase),
            SecurityElement.Escape(comparedToDataBase)
            );
    }
}
