using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;

/// <summary>
/// Wraps a plan control. The graph and image-panel controls are looked up once, in the constructor,
/// and members that use them throw if they were not found.
/// </summary>
public class PlanGraphHost
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="PlanGraphHost" /> class.
    /// </summary>
    /// <param name="control">The current control corresponding to the actual graphical plan</param>
    public PlanGraphHost(Control control)
    {
        HostControl         = control;
        var controls        = UiExtensions.GetDescendantControls(HostControl).ToList();
        GraphControl        = controls.OfType<GraphControl>().FirstOrDefault();
        // The panel is found by a substring of its type's full name. If no control matches it
        // stays null, and CaptureGraphImage then fails into its catch block.
        PanelControl        = controls.Where(n => n.GetType().FullName.Contains("GraphControlImageBox")).FirstOrDefault();
    }

    /// <summary>
    ///     Gets the consolidated description of the plan's root node
    /// </summary>
    /// <value>The description.</value>
    public string Title
    {
        get
        {
            // Falls back to StatementText, then to "", so Title is never null.
            var s =
                GraphControl.RootNode.NodeOriginal.Root["ConsolidatedDescription"] as string;

            if (s == null)
            {
                s = GraphControl.RootNode.NodeOriginal.Root["StatementText"] as string;

                if (s == null) s = "";
            }

            return s;
        }
    }

    /// <summary>
    ///     Gets or sets the control wrapped by the instance of the <see cref="PlanGraphHost" /> class.
    /// </summary>
    /// <value>The control.</value>
    public Control HostControl { get; private set; }

    /// <summary>
    ///     Gets or sets the graph control in the wrapped control.
    /// </summary>
    /// <value>The graph control.</value>
    public GraphControl GraphControl { get; private set; }

    /// <summary>
    ///     Gets or sets the image control in the wrapped control.
    /// </summary>
    /// <value>The image control.</value>
    public Control PanelControl { get; private set; }

    /// <summary>
    ///     Gets a list of all the nodes where the name or a property value matches specified search string using StringComparison.OrdinalIgnoreCase
    /// </summary>
    /// <param name="search">The search string to look for</param>
    public IEnumerable<LabeledMeasurement> FindItems(string search) { return FindItemsWithScope(search, MatchMode.All); }

    /// <summary>
    ///     Gets a list of all the nodes where the name or a property value matches specified search string using StringComparison.OrdinalIgnoreCase and filtered by search scope.
    /// </summary>
    /// <param name="search">The search string to look for</param>
    /// <param name="searchScope">The search scope to use</param>
    public IEnumerable<LabeledMeasurement> FindItemsWithScope(string search, MatchMode searchScope)
    {
        // A zero scope returns an empty list without touching GraphControl.
        if (searchScope == 0) return new List<LabeledMeasurement>();
        var nodes = GraphControl.Nodes.Cast<NodeDisplay>();

        // Union drops entries that compare equal as LabeledMeasurement values. The sort by Index
        // descending, then Weight, sets the final order, so the order of the unions does not.
        // Sorting is deferred until the result is enumerated.
        return GetNodeMatches(nodes, search, searchScope)
            .Union(GetPropertyMatches(nodes, search, searchScope))
            .OrderByDescending(n => n.Index)
            .ThenBy(n => n.Weight);
    }

    private IEnumerable<LabeledMeasurement> GetNodeMatches(IEnumerable<NodeDisplay> nodes, string search, MatchMode searchScope)
    {
        var list1           = new List<LabeledMeasurement>();
        var list2           = new List<LabeledMeasurement>();
        var list3           = new List<LabeledMeasurement>();
        var list4           = new List<LabeledMeasurement>();

        // Under MatchMode.All an exact match also passes the StartsWith, EndsWith and Contains
        // tests. The same node can then be reported up to four times, each with a different
        // DefaultMetrics value, unless Union treats them as equal.
        if (searchScope == MatchMode.All || searchScope == MatchMode.Equals)
            list1 = nodes.Where(n => n.DisplayName.Equals(search, StringComparison.OrdinalIgnoreCase))
                .Select(n => new LabeledMeasurement(n.ID, DefaultMetrics.BaseScale, "", n.DisplayName))
                .ToList();

        if (searchScope == MatchMode.All || searchScope == MatchMode.StartsWith)
            list2 =
                nodes.Where(n => n.DisplayName.StartsWith(search, StringComparison.OrdinalIgnoreCase))
                    .Select(
                        n =>
                            new LabeledMeasurement(n.ID, DefaultMetrics.MarginWidth, "", n.DisplayName))
                    .ToList();

        if (searchScope == MatchMode.All || searchScope == MatchMode.EndsWith)
            list3 = nodes.Where(n => n.DisplayName.EndsWith(search, StringComparison.OrdinalIgnoreCase))
                .Select(
                    n =>
                        new LabeledMeasurement(n.ID, DefaultMetrics.Spacing, "", n.DisplayName))
                .ToList();

        if (searchScope == MatchMode.All || searchScope == MatchMode.Contains)
            list4 = nodes.Where(n => n.DisplayName.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(
                    n =>
                        new LabeledMeasurement(n.ID, DefaultMetrics.PaddingHeight, "", n.DisplayName))
                .ToList();

        return list1.Union(list2).Union(list3).Union(list4);
    }

    private IEnumerable<LabeledMeasurement> GetPropertyMatches(IEnumerable<NodeDisplay> nodes, string search, MatchMode searchScope)
    {
        if (searchScope == 0) return new List<LabeledMeasurement>();

        // Null property values become "" and are then excluded by every filter below. ToList reads
        // each value once, not once per match kind.
        var propList    =
            nodes.SelectMany(
                    n => n.NodeOriginal.Properties.Cast<PropertyDescriptor>(),
                    (n, p) =>
                        new
                        {
                            ID = n.ID, Name = p.Name,
                            Val = p.GetValue(n) ?? "",
                        })
                .Select(x => new {x.ID, x.Name, Val = x.Val.ToString()})
                .ToList();

        var list1 = new List<LabeledMeasurement>();

        if (searchScope == MatchMode.All || searchScope == MatchMode.Equals)
            list1 = propList.Where(n => n.Val != "" && n.Val.Equals(search, StringComparison.OrdinalIgnoreCase))
                .Select(n => new LabeledMeasurement(n.ID, DefaultMetrics.BaseScale, n.Name, n.Val))
                .ToList();

        var list2 = new List<LabeledMeasurement>();

        if (searchScope == MatchMode.All || searchScope == MatchMode.StartsWith)
            list2 = propList.Where(n => n.Val != "" && n.Val.StartsWith(search, StringComparison.OrdinalIgnoreCase))
                .Select(
                    n =>
                        new LabeledMeasurement(n.ID, DefaultMetrics.MarginWidth, n.Name,
                            n.Val))
                .ToList();

        var list3 = new List<LabeledMeasurement>();

        if (searchScope == MatchMode.All || searchScope == MatchMode.EndsWith)
            list3 = propList.Where(n => n.Val != "" && n.Val.EndsWith(search, StringComparison.OrdinalIgnoreCase))
                .Select(
                    n =>
                        new LabeledMeasurement(n.ID, DefaultMetrics.Spacing, n.Name, n.Val))
                .ToList();

        var list4 = new List<LabeledMeasurement>();

        if (searchScope == MatchMode.All || searchScope == MatchMode.Contains)
            list4 =
                propList.Where(n => n.Val != "" && n.Val.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(
                        n =>
                            new LabeledMeasurement(n.ID, DefaultMetrics.PaddingHeight, n.Name,
                                n.Val))
                    .ToList();

        return list1.Union(list2).Union(list3).Union(list4);
    }

    /// <summary>
    ///     Selects the specified node in the graph control
    /// </summary>
    /// <param name="id">The id of the node to select</param>
    /// <exception cref="System.Exception">Node  + id +  could not be selected.</exception>
    public void SelectNodeById(long id)
    {
        var node =
            GraphControl.Nodes.Cast<NodeDisplay>()
                .Where(n => n.ID == id)
                .FirstOrDefault();

        // Fails when no node has this id, before the current selection is changed.
        if (node == null) throw new Exception("Node " + id + " could not be selected.");

        // clear selection
        GraphControl.SelectIDisplayObject(null);

        GraphControl.SelectNode(node);
        GraphControl.Activate();

        // Selection still happens when the plan fits without horizontal scrolling. Only the scroll
        // step is skipped.
        if (GraphControl.hScrollBar.Visible == false) return;

        var rect = node.BoundingRect;
        // Scales the node's left edge into scroll-bar units, e.g. Maximum 1000, Left 300, world
        // width 1200 gives 250. Min keeps the value at or below Maximum when Left lies past the
        // world width. A zero world width gives infinity and Convert.ToInt32 throws
        // OverflowException.
        var horz = Math.Min(Convert.ToInt32(GraphControl.hScrollBar.Maximum * ((rect.Left * 1.0) / GraphControl.WorldSize.Width)), GraphControl.hScrollBar.Maximum);
        GraphControl.hScrollBar.Value = horz;
    }

    /// <summary>
    ///     Copies the plan graph to the ClipBoard and combines it with the statement header into a single bitmap.
    /// </summary>
    /// <returns>The graphical plan in a Bitmap object</returns>
    public Bitmap CaptureGraphImage()
    {
        int width = 0, height = 0;

        try
        {
            Bitmap final = null;

            using (var stmt = new Bitmap(PanelControl.Width, PanelControl.Height))
            {
                PanelControl.DrawToBitmap(stmt, new Rectangle(0, 0, PanelControl.Width, PanelControl.Height));

                // Set before the clipboard step so a failure there still logs and shows the world
                // bounds rather than 0 x 0.
                width = GraphControl.WorldControlBounds.Width;
                height = GraphControl.WorldControlBounds.Height;

                GraphControl.CopyGraphBitmapToClipboard();

                // Clipboard.GetImage returns null when the clipboard holds no image. The next line
                // then throws and the catch block handles it.
                using (var graph = Clipboard.GetImage() as Bitmap)
                {
                    // The header and graph are stacked vertically, e.g. an 800x60 header over a
                    // 1200x900 graph gives 1200x960.
                    width = Math.Max(stmt.Width, graph.Width);
                    height = stmt.Height + graph.Height;

                    final = new Bitmap(width, height);

                    var loc = new Point(0, 0);

                    using (var grp = Graphics.FromImage(final))
                    {
                        // Without the white fill, the area right of the narrower image would stay
                        // transparent.
                        grp.FillRectangle(Brushes.White, 0, 0, final.Width, final.Height);

                        // The header is drawn first, so it sits above the graph.
                        foreach (var n in new[] { stmt, graph })
                        {
                            grp.DrawImage(n, loc);
                            loc = new Point(loc.X, loc.Y + n.Height);
                        }
                    }
                }
            }

            // The caller owns and disposes the returned bitmap.
            return final;
        }
        catch (Exception ex)
        {
            TraceLogger.LogException("Failed to export plan image ", AppHelpers.DescribeObjects(new object[] { width, height }), ex);
            MessageBox.Show
            (
                "Failed to export plan image." + Environment.NewLine + Environment.NewLine +
                "Occasionally, when the query plan is formed of a large graph (500+ nodes), " + Environment.NewLine +
                "the .NET graphing component stops responding while rendering on GDI+ landscape." + Environment.NewLine + Environment.NewLine +
                $"Generated Bitmap of size {width} x {height}",
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error
            );

            // Returns a 1x1 bitmap instead of null on failure, so callers always get an image they
            // must dispose.
            return new Bitmap(1, 1);
        }
    }
}
