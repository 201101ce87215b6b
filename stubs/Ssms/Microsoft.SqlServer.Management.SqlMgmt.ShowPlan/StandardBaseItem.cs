// Stands in for SSMS's Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.StandardBaseItem (SqlMgmt ShowPlan): the
// base of a plan node's data: its properties and its cost relative to the whole plan.
using System.ComponentModel;

namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public abstract class StandardBaseItem : Microsoft.AnalysisServices.Graphing.Node
    {
        public abstract PropertyDescriptorCollection Properties { get; }

        public double RelativeCost { get; set; }
    }
}
