// Stand-in for SSMS's plan node data Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.Node (SqlMgmt.dll): its
// properties, and the statement's properties through Root.
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public class Node : StandardBaseItem
    {
        private readonly Dictionary<string, object> values;

        public Node(Dictionary<string, object> values, Node root)
        {
            this.values = values;
            Root = root ?? this;
            PropertyDescriptor[] list = new PropertyDescriptor[values.Count];
            int i = 0;
            foreach (string name in values.Keys)
            {
                list[i++] = new ValueDescriptor(name);
            }
            Properties = new PropertyDescriptorCollection(list);
        }

        public Node Root { get; }

        public object this[string name] => values.TryGetValue(name, out object v) ? v : null;

        public override PropertyDescriptorCollection Properties { get; }

        /// <summary>The operator's share of the plan's cost.</summary>
        public double RelativeCost { get; set; }

        private sealed class ValueDescriptor : PropertyDescriptor
        {
            public ValueDescriptor(string name) : base(name, null)
            {
            }

            public override System.Type ComponentType => typeof(NodeDisplay);

            public override bool IsReadOnly => true;

            public override System.Type PropertyType => typeof(object);

            public override bool CanResetValue(object component) => false;

            public override object GetValue(object component) => ((component as NodeDisplay)?.NodeOriginal ?? (Node)component)[Name];

            public override void ResetValue(object component)
            {
            }

            public override void SetValue(object component, object value)
            {
            }

            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
