/*
 * Turns a show plan node into a PageStore that keeps the node's ID, name and each property value
 * as text, and finds or adds the comparison list control on a parent control.
 * ConvertNodeDisplayInfo passes each property value through ConvertPropValueToString, so numbers
 * come out in current-culture form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;

internal sealed partial class ShowPlanNodeMapper
{
    private const string ComparisonControlName = "ItemListControl";
    private const string DuplicateNameSeparator = "_";
    private const string RelativeCostKey = "RelativeCost";

    private AnalysisBase analysis;
    private SearchControl result;

    internal SearchControl GetResult()
    {
        return result;
    }

    private void SetResult(SearchControl value)
    {
        result = value;
    }

    private PageStore ConvertNodeDisplayInfo(NodeDisplay nodeDisplay)
    {
        var node = new PageStore();
        node.SetPages(new Dictionary<string, string>(nodeDisplay.NodeOriginal.Properties.Count));
        node.SetCount(nodeDisplay.ID);
        node.SetLabel(nodeDisplay.Name);

        int index = 0;
        foreach (PropertyDescriptor property in nodeDisplay.NodeOriginal.Properties.OfType<PropertyDescriptor>())
        {
            // A repeated property name gets the loop position appended, so a second "Cost" met as
            // the fourth property is stored as "Cost_3"; index counts every property, not just the
            // duplicates.
            string name = node.GetPages().ContainsKey(property.Name)
                ? string.Concat(property.Name, DuplicateNameSeparator, index.ToString())
                : property.Name;
            node.GetPages().Add(name, ConvertPropValueToString(property.GetValue(nodeDisplay.NodeOriginal)));
            index++;
        }

        // The indexer is used instead of Add, so a property already named RelativeCost is
        // overwritten rather than throwing.
        node.GetPages()[RelativeCostKey] = nodeDisplay.NodeOriginal.RelativeCost.ToString();
        return node;
    }

    private string ConvertPropValueToString(object propertyValue)
    {
        if (propertyValue == null)
            return "";

        Type type = propertyValue.GetType();
        if (type == typeof(string) || type == typeof(int) || type == typeof(long) || type == typeof(short))
            return propertyValue.ToString();

        double number;
        // Other values whose text parses as a number under the current culture are reformatted in
        // that culture; anything else keeps its plain text.
        if (double.TryParse(propertyValue.ToString(), NumberStyles.Any, NumberFormatInfo.CurrentInfo, out number))
            return number.ToString(CultureInfo.CurrentCulture);

        return propertyValue.ToString();
    }

    private ItemListControl GetExistingPlanComparisonControl(Control parentControl, bool createIfNotExists)
    {
        var control = parentControl.Controls[ComparisonControlName] as ItemListControl;
        // With createIfNotExists false, a missing control yields null and nothing is added.
        if (control == null && createIfNotExists)
        {
            control = new ItemListControl();
            control.Name = ComparisonControlName;
            parentControl.Controls.Add(control);
        }

        if (control != null)
            control.Location = new Point(1, 1);

        return control;
    }
}
