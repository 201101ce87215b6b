// Stand-in for Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay: an operator of the graphical plan.
namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public class NodeDisplay
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public Node NodeOriginal { get; set; }
    }
}
