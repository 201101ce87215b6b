/*
 * Wraps a hosted execution-plan graph control so callers can read the plan's root text, search
 * nodes by name or property value, select and scroll to a node, and capture the plan as one image.
 * The constructor walks the host's control tree once and caches the graph control and a header
 * control, and every other member works through those cached references. Searches run over the
 * graph's node list and return ranked matches. Image capture goes through the system clipboard, so
 * it replaces whatever the clipboard held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;

public class ShowPlanViewer
{
    private Control _winGraphControl;
    private GraphControl _graphControl;

    private Control _topControl;

    /// <summary>
    /// Takes the first GraphControl and the first control whose type's full name contains
    /// "TopControl" from the host's control tree. Either reference stays null when no such control
    /// exists, and later members then fail when they use it.
    /// </summary>
    public ShowPlanViewer(Control control)
    {
        _winGraphControl = control;

        List<Control> list = ControlTree.GetControls(_winGraphControl).ToList();
        _graphControl = list.OfType<GraphControl>().FirstOrDefault();
        _topControl = list.Where(p => p.GetType().FullName.Contains("TopControl")).FirstOrDefault();
    }

    /// <summary>
    /// Tries the root entry "xml" first, then "_tree". An entry that is missing or is not a string
    /// is skipped, and if neither gives a string the result is an empty string rather than null.
    /// </summary>
    public string RootText
    {
        get
        {
            string xml = _graphControl.RootNode.NodeOriginal.Root["xml"] as string;

            if (xml == null)
            {
                xml = _graphControl.RootNode.NodeOriginal.Root["_tree"] as string;
                
                if (xml == null)
                {
                    xml = "";
                }
            }

            return xml;
        }
    }

    public Control HostControl
    {
        get { return _winGraphControl; }
        private set { _winGraphControl = value; }
    }

    public GraphControl GraphView
    {
        get { return _graphControl; }
        private set { _graphControl = value; }
    }

    public Control ContentControl
    {
        get { return _topControl; }
        private set { _topControl = value; }
    }

    /// <summary>
    /// Searches with Phase.Second, which turns on all four match kinds (exact, prefix, suffix and
    /// contains) for both node names and property values.
    /// </summary>
    public IEnumerable<LabeledMeasurement> GetItems(string term)
    {
        return GetItemsByMode(term, Phase.Second);
    }

    /// <summary>
    /// Phase.First returns no results. Any other mode merges the name matches and the property
    /// matches. Union drops entries that compare equal, then the rest are sorted by Offset
    /// descending and by Ratio ascending within equal Offsets.
    /// </summary>
    public IEnumerable<LabeledMeasurement> GetItemsByMode(string term, Phase searchOptions)
    {
        if (searchOptions == Phase.First)
        {
            return new List<LabeledMeasurement>();
        }

        IEnumerable<NodeDisplay> nodes = _graphControl.Nodes.Cast<NodeDisplay>();

        IEnumerable<LabeledMeasurement> node = FindNode_in_node(nodes, term, searchOptions);
        IEnumerable<LabeledMeasurement> property = FindNode_in_property(nodes, term, searchOptions);

        return node.Union(property).OrderByDescending(p => p.Offset).ThenBy(p => p.Ratio);
    }

    /// <summary>
    /// Gives each match kind its own level: exact is Level1, prefix Level2, suffix Level3 and
    /// contains Level4. Every comparison ignores case. Under Phase.Second one name can match
    /// several kinds, for example "Sort" for the term "sort" matches all four. An empty term
    /// matches every name.
    /// </summary>
    private IEnumerable<LabeledMeasurement> FindNode_in_node(IEnumerable<NodeDisplay> nodes, string term, Phase searchOptions)
    {
        IEnumerable<LabeledMeasurement> result_contains = new List<LabeledMeasurement>(), result_starts = new List<LabeledMeasurement>(), result_ends = new List<LabeledMeasurement>(), result_exact = new List<LabeledMeasurement>();

        if (searchOptions == Phase.Third || searchOptions == Phase.Second)
        {
            result_exact = nodes.Where(p => p.DisplayName.Equals(term, StringComparison.OrdinalIgnoreCase)).Select(p => new LabeledMeasurement(p.ID, ScaleLevels.Level1, "node name", p.DisplayName));
        }
        if (searchOptions == Phase.Fourth || searchOptions == Phase.Second)
        {
            result_starts = nodes.Where(p => p.DisplayName.StartsWith(term, StringComparison.OrdinalIgnoreCase)).Select(p => new LabeledMeasurement(p.ID, ScaleLevels.Level2, "node name", p.DisplayName));
        }
        if (searchOptions == Phase.Fifth || searchOptions == Phase.Second)
        {
            result_ends = nodes.Where(p => p.DisplayName.EndsWith(term, StringComparison.OrdinalIgnoreCase)).Select(p => new LabeledMeasurement(p.ID, ScaleLevels.Level3, "node name", p.DisplayName));
        }
        if (searchOptions == Phase.Sixth || searchOptions == Phase.Second)
        {
            result_contains = nodes.Where(p => p.DisplayName.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0).Select(p => new LabeledMeasurement(p.ID, ScaleLevels.Level4, "node name", p.DisplayName));
        }

        return result_exact.Union(result_starts).Union(result_ends).Union(result_contains);
    }

    /// <summary>
    /// Flattens every node into (node ID, property name, value text) rows and applies the same four
    /// ranked match kinds as the name search. The match label is the property name.
    /// </summary>
    private IEnumerable<LabeledMeasurement> FindNode_in_property(IEnumerable<NodeDisplay> nodes, string term, Phase searchOptions)
    {
        // Count() enumerates the whole node sequence only to find the empty case, which returns
        // early with no matches.
        if (nodes.Count() == 0)
            return new List<LabeledMeasurement>();

        // string.Concat turns a null property value into an empty string, so a property with no
        // value takes part as "".
        IEnumerable<Tuple<long, string, string>> results = nodes.SelectMany(node => node.NodeOriginal.Properties.Cast<PropertyDescriptor>(), (node, prop) => new Tuple<long, string, string>(node.ID, prop.Name, string.Concat(prop.GetValue(node)) ));

        IEnumerable<LabeledMeasurement> result_exact = new List<LabeledMeasurement>(), result_contains = new List<LabeledMeasurement>(), result_starts = new List<LabeledMeasurement>(), result_ends = new List<LabeledMeasurement>();

        if (searchOptions == Phase.Third || searchOptions == Phase.Second)
        {
            result_exact = results.Where(p => p.Item3 == null ? false : p.Item3.Equals(term, StringComparison.OrdinalIgnoreCase)).Select(p => new LabeledMeasurement(p.Item1, ScaleLevels.Level1, p.Item2, p.Item3));
        }
        if (searchOptions == Phase.Fourth || searchOptions == Phase.Second)
        {
            result_starts = results.Where(p => p.Item3 == null ? false : p.Item3.StartsWith(term, StringComparison.OrdinalIgnoreCase)).Select(p => new LabeledMeasurement(p.Item1, ScaleLevels.Level2, p.Item2, p.Item3));
        }
        if (searchOptions == Phase.Fifth || searchOptions == Phase.Second)
        {
            result_ends = results.Where(p => p.Item3 == null ? false : p.Item3.EndsWith(term, StringComparison.OrdinalIgnoreCase)).Select(p => new LabeledMeasurement(p.Item1, ScaleLevels.Level3, p.Item2, p.Item3));
        }
        if (searchOptions == Phase.Sixth || searchOptions == Phase.Second)
        {
            result_contains = results.Where(p => p.Item3 == null ? false : p.Item3.IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0).Select(p => new LabeledMeasurement(p.Item1, ScaleLevels.Level4, p.Item2, p.Item3));
        }

        return result_exact.Union(result_starts).Union(result_ends).Union(result_contains);
    }

    /// <summary>
    /// Throws when no node has the ID. Otherwise it clears the current selection, selects and
    /// activates the node, and moves the horizontal scrollbar to match the node's left edge.
    /// </summary>
    public void SelectNodeById(long nodeID)
    {
        NodeDisplay node = _graphControl.Nodes.Cast<NodeDisplay>().Where(p => p.ID == nodeID).FirstOrDefault();

        if (node == null)
        {
            throw new Exception("Can't find node by ID (" + nodeID.ToString() + ").");
        }

        _graphControl.SelectIDisplayObject(null);
        _graphControl.SelectNode(node);

        _graphControl.Activate();

        // With no visible horizontal scrollbar the whole graph already fits across, so no
        // scrolling is needed.
        if (!_graphControl.hScrollBar.Visible)
        {
            return;
        }

        Rectangle bounds = node.BoundingRect;
        // Scroll position is the node's share of the world width applied to the scrollbar maximum.
        // For example, a Left of 300 in a world 1200 wide gives 0.25, and with a Maximum of 400
        // that gives 100. Min keeps the value at or below Maximum.
        double deltaProgress = (bounds.Left * 1.0) / _graphControl.WorldSize.Width;
        int newScrollPosition = Math.Min(Convert.ToInt32(_graphControl.hScrollBar.Maximum * deltaProgress), _graphControl.hScrollBar.Maximum);
        _graphControl.hScrollBar.Value = newScrollPosition;
    }


    /// <summary>
    /// Stacks a picture of the header control on top of the graph image on a white background. The
    /// width is the larger of the two widths and the height is their sum, so a header of 800x60
    /// above a graph of 1200x500 gives 1200x560.
    /// </summary>
    public Bitmap CaptureGraphImage()
    {
        int widthGraphControl = 0;
        int heightGraphControl = 0;

        try
        {
            Bitmap graphBitmap = null;
            using (Bitmap graphControlPicture = new Bitmap(_topControl.Width, _topControl.Height))
            {
                _topControl.DrawToBitmap(graphControlPicture, new Rectangle(0, 0, _topControl.Width, _topControl.Height));

                // These sizes are kept outside the try block so the error log can report them if a
                // later step fails.
                widthGraphControl = _graphControl.WorldControlBounds.Width;
                heightGraphControl = _graphControl.WorldControlBounds.Height;

                // The graph image reaches this code only through the clipboard. If the clipboard
                // holds no bitmap, graphCtrlPic is null and reading its Width throws, which falls
                // through to the error path.
                _graphControl.CopyGraphBitmapToClipboard();
                
                using (Bitmap graphCtrlPic = Clipboard.GetImage() as Bitmap)
                {
                    int width = Math.Max(graphControlPicture.Width, graphCtrlPic.Width);
                    int height = graphControlPicture.Height + graphCtrlPic.Height;

                    graphBitmap = new Bitmap(width, height);
                    
                    Point pos = new Point(0, 0);

                    using (Graphics pad = Graphics.FromImage(graphBitmap))
                    {
                        pad.FillRectangle(System.Drawing.Brushes.White, 0, 0, graphBitmap.Width, graphBitmap.Height);
                        
                        pad.DrawImage(graphControlPicture, pos);
                        
                        pos = new Point(pos.X, pos.Y + graphControlPicture.Height);

                        pad.DrawImage(graphCtrlPic, pos);
                    }
                }
            }

            return graphBitmap;
        }
        catch (Exception e)
        {
            Logger.LogError("CaptureGraphImage", AppHelpers.DescribeObjects(new object[] { widthGraphControl, heightGraphControl }), e);

            MessageBox.Show(string.Concat(
                    "The execution plan image could not be created.",
                    Environment.NewLine,
                    "Please try again.",
                    Environment.NewLine,
                    "Details: ",
                    string.Format("Screenshot() is failing. Data: width {0}, height {1}", widthGraphControl, heightGraphControl)),
                "Execution plan image",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        // Any failure is logged and shown to the user, and a 1x1 bitmap is returned instead of
        // null.
        return new Bitmap(1, 1);
    }
}
