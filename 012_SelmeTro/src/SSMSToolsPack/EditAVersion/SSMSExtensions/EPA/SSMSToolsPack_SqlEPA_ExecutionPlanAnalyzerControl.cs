/*
 * Builds WinForms controls for a plan-node presenter and flattens a SQL Server showplan node into
 * a name/value record. InitUC creates a hidden LookupControl docked at the top, gives it a status
 * text, adds it to a host container and subscribes a change handler. Later code reaches that
 * control through GetPanel. BuildOperatorInfo copies each property descriptor of the node's
 * underlying item into a SettingsStore dictionary, formats each value with
 * SerializeOperatorPropertyValue, and then stores the relative cost under one more key. The last
 * method finds or creates a named NotificationPanel inside a given control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed partial class PlanNodePresenter
{
    private ExtensionBase extension;
    private LookupControl panel;

    internal LookupControl GetPanel()
    {
        return this.panel;
    }

    private void SetPanel(LookupControl value)
    {
        this.panel = value;
    }

    private void InitUC()
    {
        // The panel must be stored first, because every following GetPanel call would otherwise
        // return null.
        this.SetPanel(new LookupControl());
        this.GetPanel().Visible = false;
        this.GetPanel().SetStatus(this.c().c.Count.ToString());
        this.GetPanel().Dock = System.Windows.Forms.DockStyle.Top;
        this.c().d.Controls.Add(this.GetPanel());
        this.GetPanel().AddChangeHandler(new System.EventHandler<TextNumberEventArgs>(this.k));
    }

    private SettingsStore BuildOperatorInfo(Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay node)
    {
        Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.StandardBaseItem nodeOriginal = node.NodeOriginal;
        // The property count only sizes the dictionary's initial capacity. Entries are still added
        // one by one below.
        var properties = nodeOriginal.Properties.Count;
        var operatorInfo = new SettingsStore();
        operatorInfo.SetRevision(node.ID);
        operatorInfo.SetName(node.Name);
        operatorInfo.SetEntries(new Dictionary<string, string>(properties));
        var propertyNameFormatter = 0;
        foreach (System.ComponentModel.PropertyDescriptor property in nodeOriginal.Properties.OfType<System.ComponentModel.PropertyDescriptor>())
        {
            // A repeated property name gets a suffix plus the counter, which grows on every pass
            // whether or not a duplicate was found.
            string propertyName = operatorInfo.GetEntries().ContainsKey(property.Name) ? property.Name + StringLookup.fh(32231) + propertyNameFormatter : property.Name;
            operatorInfo.GetEntries().Add(propertyName, SerializeOperatorPropertyValue(property.GetValue(node.NodeOriginal)));
            propertyNameFormatter += EmbeddedDataReader.GetInt(1);
        }
        // Indexer assignment replaces any existing entry with this key, whereas Add above would
        // throw on a duplicate.
        operatorInfo.GetEntries()[StringLookup.fh(32233)] = nodeOriginal.RelativeCost.ToString();
        return operatorInfo;
    }

    private string SerializeOperatorPropertyValue(object value)
    {
        string serializedProperty;
        if (value != null)
        {
            // Strings and integer types go straight through ToString. Any other value is parsed as
            // a double in the current culture and reformatted, so a decimal 1.50 becomes "1.5"
            // under en-US. Values that fail to parse, such as booleans, keep their own ToString
            // text.
            if (value.GetType() == typeof(string) || value.GetType() == typeof(int) || value.GetType() == typeof(long) || value.GetType() == typeof(short))
                serializedProperty = value.ToString();
            else if (double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.CurrentInfo, out double doubleValue))
                serializedProperty = doubleValue.ToString(System.Globalization.CultureInfo.CurrentCulture);
            else
                serializedProperty = value.ToString();
        }
        else
            serializedProperty = "";
        return serializedProperty;
    }

    private NotificationPanel GetExecutionPlanAnalyzerControlInternalIfSelected(Control control, bool selected)
    {
        // The string indexer of ControlCollection yields null when no child has this name. A panel
        // is created only when the caller passes selected as true, so an unselected call can
        // return null.
        NotificationPanel unlInternal = control.Controls[StringLookup.fh(32043)] as NotificationPanel;
        if (unlInternal == null && selected)
        {
            unlInternal = new NotificationPanel();
            unlInternal.Name = StringLookup.fh(32043);
            control.Controls.Add(unlInternal);
        }
        // The location is reset on every call, for a reused panel as well as a newly added one.
        if (unlInternal != null)
            unlInternal.Location = new Point(EmbeddedDataReader.GetInt(1), EmbeddedDataReader.GetInt(245));
        return unlInternal;
    }
}
