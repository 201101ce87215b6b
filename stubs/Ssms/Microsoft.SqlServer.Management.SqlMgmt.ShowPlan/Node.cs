// Stand-in for Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.Node: a plan operator's properties (read through
// their descriptors) and its relative cost.
using System.ComponentModel;

namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public class Node
    {
        public PropertyDescriptorCollection Properties { get; } = new PropertyDescriptorCollection(null);

        public double RelativeCost { get; set; }
    }
}
