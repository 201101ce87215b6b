// Stands in for Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay (SSMS's ShowPlan): one operator as
// the plan control shows it (a graph node); its original node holds the properties.
using Microsoft.AnalysisServices.Graphing;

namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public class NodeDisplay : Node
    {
        private readonly Node original;

        public NodeDisplay()
        {
        }

        public NodeDisplay(Node original)
        {
            this.original = original;
        }

        public Node NodeOriginal => original ?? this;
    }
}
