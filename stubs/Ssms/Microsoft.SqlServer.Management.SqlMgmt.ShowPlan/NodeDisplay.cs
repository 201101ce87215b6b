// Stand-in for SSMS's plan node Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay (SqlMgmt.dll): a node
// of the plan graph (a Microsoft.AnalysisServices.Graphing.Node: its id and name), over the plan's node data.
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public class NodeDisplay : Microsoft.AnalysisServices.Graphing.Node
    {
        public NodeDisplay(long id, string displayName, Node nodeOriginal, Rectangle boundingRect)
        {
            ID = id;
            DisplayName = displayName;
            NodeOriginal = nodeOriginal;
            BoundingRect = boundingRect;
            base.ID = (int)id;
            base.Name = displayName;
            if (nodeOriginal != null)
            {
                nodeOriginal.ID = (int)id;
                nodeOriginal.Name = displayName;
            }
        }

        public new long ID { get; }

        public string DisplayName { get; }

        public new string Name => DisplayName;

        public Node NodeOriginal { get; }

        public Rectangle BoundingRect { get; }
    }
}
