// Stands in for SSMS's Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.StandardBaseItem (SqlMgmt ShowPlan):
// the properties of one plan operator and its cost relative to the whole plan.
using System.ComponentModel;

namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public class StandardBaseItem
    {
        public PropertyDescriptorCollection Properties { get; set; } = new PropertyDescriptorCollection(new PropertyDescriptor[0]);

        public double RelativeCost { get; set; }
    }
}
