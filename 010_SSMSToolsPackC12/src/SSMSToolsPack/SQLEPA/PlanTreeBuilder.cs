/*
 * Adds a lookup panel to the host's content panel and routes its search requests to
 * OnSearchRequested. For each plan node it builds a cache that maps property names to display
 * text, plus a relative-cost entry. The nested helper classes hold captured values for predicates
 * and projections used when filtering nodes by setting value, property name or node ID.
 * GetMessagePanel finds or creates one named message panel on any control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Microsoft.AnalysisServices.Graphing;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using Node = Microsoft.AnalysisServices.Graphing.Node;

internal sealed partial class PlanTreeBuilder
{
    private IBucketMapper bucketMapper;
    /// <summary>
    /// Null until InitializeNodeView runs, so GetNodeView returns null before then.
    /// </summary>
    private LookupPanel nodeView;

    internal LookupPanel GetNodeView()
    {
        return nodeView;
    }

    private void SetNodeView(LookupPanel a)
    {
        nodeView = a;
    }

    private void InitializeNodeView()
    {
        // The panel must be stored first because every later step reads it back through
        // GetNodeView.
        this.SetNodeView(new LookupPanel());
        this.GetNodeView().Visible = ConstantLookup.GetInt(0) != 0;
        LookupPanel view = this.GetNodeView();
        int count = this.GetHost().Items.Count;
        // Shows the host's item count as it stands at this moment; nothing here updates it later.
        view.SetValue(count.ToString());
        this.GetHost().ContentPanel.Controls.Add(this.GetNodeView());
        this.GetNodeView().Dock = (DockStyle) ConstantLookup.GetInt(1);
        this.GetNodeView().AddSearchRequested(new EventHandler<NamedValueEventArgs>(this.OnSearchRequested));
    }

    private C12PageCache BuildNodeInfo(NodeDisplay a)
    {
        // Label comes from the node name, the count slot holds the node ID, and the dictionary is
        // presized to the number of properties.
        C12PageCache info = new C12PageCache();
        int index = ConstantLookup.GetInt(0);
        info.SetLabel(((Node) a).Name);
        info.SetPages(new Dictionary<string, string>(a.NodeOriginal.Properties.Count));
        info.SetCount(((Node) a).ID);
        foreach (PropertyDescriptor property in a.NodeOriginal.Properties.OfType<PropertyDescriptor>())
        {
            // When a property name is already a key, the separator string and the running index
            // are appended so Add does not throw on duplicate names.
            string key = info.GetPages().ContainsKey(property.Name)
                ? string.Concat(property.Name, StringTable.Get(20248), index.ToString())
                : property.Name;
            info.GetPages().Add(key, this.FormatValue(property.GetValue(a.NodeOriginal)));
            index += ConstantLookup.GetInt(1);
        }
        double relativeCost = a.NodeOriginal.RelativeCost;
        // Uses the indexer, not Add, so relative cost overwrites any property already stored under
        // that key.
        info.GetPages()[StringTable.Get(20250)] = relativeCost.ToString();
        return info;
    }

    /// <summary>
    /// Null becomes an empty string, and strings and integer types are returned unchanged. Any
    /// other value is text-parsed as a double with the current culture and the configured number
    /// style, then reformatted in that culture if it parses. Otherwise its plain ToString is
    /// returned.
    /// </summary>
    private string FormatValue(object a)
    {
        if (a == null)
        {
            return "";
        }
        Type type = a.GetType();
        if (type == typeof(string) || type == typeof(int) || type == typeof(long) || type == typeof(short))
        {
            return a.ToString();
        }
        double number;
        if (double.TryParse(a.ToString(), (NumberStyles) ConstantLookup.GetInt(100), NumberFormatInfo.CurrentInfo, out number))
        {
            return number.ToString(CultureInfo.CurrentCulture);
        }
        return a.ToString();
    }

    /// <summary>
    /// Looks up the panel by its fixed name and creates and adds it only when create is true. It
    /// returns null if the panel is absent and create is false, and moves any found or new panel to
    /// the same fixed location.
    /// </summary>
    private MessagePanel GetMessagePanel(Control a, bool create)
    {
        MessagePanel panel = a.Controls[StringTable.Get(18532)] as MessagePanel;
        if (panel == null && create)
        {
            panel = new MessagePanel();
            panel.Name = StringTable.Get(18532);
            a.Controls.Add(panel);
        }
        if (panel != null)
        {
            panel.Location = new Point(ConstantLookup.GetInt(1), ConstantLookup.GetInt(241));
        }
        return panel;
    }

    private sealed class NodeInfoHandlers
    {
        /// <summary>
        /// Captured state for the filter and converter lambdas built elsewhere in the class.
        /// </summary>
        public NamedValueEventArgs expectedFilter;
        public PlanTreeBuilder owner;
        public Func<SettingEntry, bool> predicate;
        public Func<NodeDisplay, C12PageCache> converter;

        internal bool MatchesFilter(SettingEntry a)
        {
            return (a.GetValue() == this.expectedFilter.GetName());
        }

        internal C12PageCache CreateNodeInfo(NodeDisplay a)
        {
            return this.owner.BuildNodeInfo(a);
        }
    }

    private sealed class PropertyNameMatcher
    {
        public SettingEntry expectedName;

        /// <summary>
        /// True when the pair's descriptor has the same name as the captured setting entry.
        /// </summary>
        internal bool MatchesPropertyName(Dyad<NodeDisplay, PropertyDescriptor> a)
        {
            return (a.Second().Name == this.expectedName.GetName());
        }
    }

    [Serializable]
    private sealed class PropertyDelegateCache
    {
        public static readonly PlanTreeBuilder.PropertyDelegateCache Instance = new PlanTreeBuilder.PropertyDelegateCache();
        /// <summary>
        /// These static delegates share the shapes of the instance methods below.
        /// </summary>
        public static Func<NodeDisplay, IEnumerable<PropertyDescriptor>> getProperties;
        public static Func<NodeDisplay, PropertyDescriptor, Dyad<NodeDisplay, PropertyDescriptor>> selectPair;

        internal IEnumerable<PropertyDescriptor> GetProperties(NodeDisplay a)
        {
            return a.NodeOriginal.Properties.Cast<PropertyDescriptor>();
        }

        internal Dyad<NodeDisplay, PropertyDescriptor> CreatePair(NodeDisplay a, PropertyDescriptor descriptor)
        {
            return new Dyad<NodeDisplay, PropertyDescriptor>(a, descriptor);
        }
    }

    private sealed class NodeIdMatcher
    {
        public TimestampedEventArgs expectedNodeId;

        internal bool MatchesNodeId(NodeDisplay a)
        {
            // Compares the node's ID with the value carried by the event's timestamp.
            return (((Node) a.NodeOriginal).ID == this.expectedNodeId.GetTimestamp());
        }
    }
}
