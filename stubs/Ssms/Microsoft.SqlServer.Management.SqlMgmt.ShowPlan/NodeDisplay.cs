// Stand-in for SSMS's plan node Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay (SqlMgmt.dll).
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public class NodeDisplay
    {
        public NodeDisplay(long id, string displayName, Node nodeOriginal, Rectangle boundingRect)
        {
            ID = id;
            DisplayName = displayName;
            NodeOriginal = nodeOriginal;
            BoundingRect = boundingRect;
        }

        public long ID { get; }

        public string DisplayName { get; }

        public string Name => DisplayName;

        public Node NodeOriginal { get; }

        public Rectangle BoundingRect { get; }
    }
}
