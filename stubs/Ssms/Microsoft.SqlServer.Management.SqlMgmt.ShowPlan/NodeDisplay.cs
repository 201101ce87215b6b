// Stands in for SSMS's Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay (SqlMgmt ShowPlan): one
// operator drawn in a graphical plan.
namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public class NodeDisplay
    {
        public StandardBaseItem NodeOriginal { get; set; }

        public int ID { get; set; }

        public string Name { get; set; }
    }
}
