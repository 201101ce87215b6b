// Stand-in for SSMS's graphical execution plan control Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.GraphControl
// (SqlMgmt.dll): its nodes, selection, scroll bar and the plan picture it copies to the clipboard.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.SqlMgmt.ShowPlan
{
    public class GraphControl : Control
    {
        public HScrollBar hScrollBar = new HScrollBar { Visible = false };

        public GraphControl(List<NodeDisplay> nodes)
        {
            Nodes = nodes;
            RootNode = nodes[0];
            WorldSize = new Size(400, 200);
            WorldControlBounds = new Rectangle(0, 0, 400, 200);
        }

        public NodeDisplay RootNode { get; }

        public List<NodeDisplay> Nodes { get; }

        public NodeDisplay SelectedNode { get; private set; }

        public Size WorldSize { get; }

        public Rectangle WorldControlBounds { get; }

        public void SelectIDisplayObject(object displayObject)
        {
            SelectedNode = displayObject as NodeDisplay;
        }

        public void SelectNode(NodeDisplay node)
        {
            SelectedNode = node;
        }

        public void Activate()
        {
        }

        public void CopyGraphBitmapToClipboard()
        {
            using (Bitmap bitmap = new Bitmap(WorldControlBounds.Width, WorldControlBounds.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    foreach (NodeDisplay node in Nodes)
                    {
                        g.DrawRectangle(Pens.Black, node.BoundingRect);
                    }
                }
                Clipboard.SetImage(bitmap);
            }
        }
    }
}
