using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.SqlServer.Management.SqlMgmt;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using Microsoft.AnalysisServices.Graphing;

/// <summary>
/// Represents a ShowPlan or other graphical representation of SQL Server execution.
/// </summary>
public class ShowPlanView
{
  /// <summary>
  /// Constructs a new instance of the ShowPlanView class.
  /// </summary>
  /// <param name="control">The tabbed control that represents the plan.</param>
  public ShowPlanView(Control control)
  {
    this.HostControl = control;

    List<Control> matchingControls = ControlCollector.GetTabbedControls(this.HostControl).ToList();
    this.GraphControl = matchingControls.OfType<Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.GraphControl>().FirstOrDefault();
    // The type is matched by its full name, so no compile-time reference to it is needed.
    // ContentControl stays null when no such control is found.
    this.ContentControl = matchingControls.Where(c => c.GetType().FullName.Contains("SqlStudio.WinformsLib.Images.LocalImageControl")).FirstOrDefault();
  }

  /// <summary>
  /// Returns the title of the query represented by the plan.
  /// </summary>
  public string StatementText
  {
    get
    {
      var title = this.GraphControl.RootNode.NodeOriginal.Root["StatementText"] as string;
      // Falls back from StatementText to ObjectName to an empty string. A value that is not a
      // string counts as missing.
      return title ?? this.GraphControl.RootNode.NodeOriginal.Root["ObjectName"] as string ?? "";
    }
  }

  /// <summary>
  /// Gets control that represents the window.
  /// </summary>
  public Control HostControl { get; private set; }

  /// <summary>
  /// Gets control that represents the graph contents.
  /// </summary>
  public Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.GraphControl GraphControl { get; private set; }

  /// <summary>
  /// Gets control that represents the bitmap contents.
  /// </summary>
  public Control ContentControl { get; private set; }

  /// <summary>
  /// Searches the plan for nodes matching the specified criteria.
  /// </summary>
  /// <param name="text">The text appearing in the nodes.</param>
  /// <returns>A list of nodes matching the specified criteria.</returns>
  public IEnumerable<LabeledCoordinate> FindItems(string text)
  {
    // Monday enables all four kinds of match.
    return this.FindItemsInScope(text, Weekday.Monday);
  }

  /// <summary>
  /// Searches the plan for nodes matching the specified criteria.
  /// </summary>
  /// <param name="text">The text appearing in the nodes.</param>
  /// <param name="options">The kind of match to search for.</param>
  /// <returns>A list of nodes matching the specified criteria.</returns>
  public IEnumerable<LabeledCoordinate> FindItemsInScope(string text, Weekday options)
  {
    if (options == Weekday.Sunday)
    {
      return new List<LabeledCoordinate>();
    }

    IEnumerable<Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay> nodes = ((GraphCtrl)this.GraphControl).Nodes.Cast<Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay>();

    var properties = SearchNodeProperties(nodes, text, options);

    // Union drops entries that compare equal. Results are ordered by Id descending, then by
    // Weight.
    return SearchNodeNames(nodes, text, options).Union(properties).OrderByDescending(n => n.Id).ThenBy(n => n.Weight);
  }

  /// <summary>
  /// Searches the display names of the plan nodes for the specified pattern.
  /// </summary>
  /// <param name="nodes">The plan nodes to search</param>
  /// <param name="text">The text pattern to search for.</param>
  /// <param name="options">The kind of match to search for.</param>
  /// <returns>Returns a list of nodes whose name matches the specified text pattern.</returns>
  private IEnumerable<LabeledCoordinate> SearchNodeNames(IEnumerable<Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay> nodes, string text, Weekday options)
  {
    // Each kind starts as an empty list, so the Union below still works for the kinds that were
    // not requested.
    IEnumerable<LabeledCoordinate> exactMatches = new List<LabeledCoordinate>(), prefixMatches = new List<LabeledCoordinate>(), suffixMatches = new List<LabeledCoordinate>(), containsMatches = new List<LabeledCoordinate>();

    if (options == Weekday.Tuesday || options == Weekday.Monday)
    {
      exactMatches = from n in nodes
                     where n.DisplayName.Equals(text, StringComparison.OrdinalIgnoreCase)
                     select new LabeledCoordinate(n.ID, ScaleConstants.BaseScale, "Internal Node Name", n.DisplayName);
    }
    if (options == Weekday.Wednesday || options == Weekday.Monday)
    {
      prefixMatches = from n in nodes
                      where n.DisplayName.StartsWith(text, StringComparison.OrdinalIgnoreCase)
                      select new LabeledCoordinate(n.ID, ScaleConstants.WidthScale, "Internal Node Name", n.DisplayName);
    }
    if (options == Weekday.Thursday || options == Weekday.Monday)
    {
      suffixMatches = from n in nodes
                      where n.DisplayName.EndsWith(text, StringComparison.OrdinalIgnoreCase)
                      select new LabeledCoordinate(n.ID, ScaleConstants.HeightScale, "Internal Node Name", n.DisplayName);
    }
    if (options == Weekday.Friday || options == Weekday.Monday)
    {
      containsMatches = from n in nodes
                        where n.DisplayName.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                        select new LabeledCoordinate(n.ID, ScaleConstants.DepthScale, "Internal Node Name", n.DisplayName);
    }

    return exactMatches.Union(prefixMatches).Union(suffixMatches).Union(containsMatches);
  }

  /// <summary>
  /// Searches the property values of the plan nodes for the specified pattern.
  /// </summary>
  /// <param name="nodes">The plan nodes to search</param>
  /// <param name="text">The text pattern to search for.</param>
  /// <param name="options">The kind of match to search for.</param>
  /// <returns>Returns a list of node properties containing the specified text pattern.</returns>
  private IEnumerable<LabeledCoordinate> SearchNodeProperties(IEnumerable<Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay> nodes, string text, Weekday options)
  {
    IEnumerable<LabeledCoordinate> exactMatches = new List<LabeledCoordinate>(), prefixMatches = new List<LabeledCoordinate>(), suffixMatches = new List<LabeledCoordinate>(), containsMatches = new List<LabeledCoordinate>();

    if (options == Weekday.Sunday)
    {
      return new List<LabeledCoordinate>();
    }

    // add nodes for the node properties
    var nodeProperties = from n in nodes
                         from p in n.NodeOriginal.Properties.Cast<PropertyDescriptor>()
                         select new Triple<long, string, string>(n.ID, p.Name, (p.GetValue(n) ?? "").ToString());

    if (options == Weekday.Tuesday || options == Weekday.Monday)
    {
      exactMatches = from d in nodeProperties
                     where d.GetThird() != "" && d.GetThird().Equals(text, StringComparison.OrdinalIgnoreCase)
                     select new LabeledCoordinate(d.GetFirst(), ScaleConstants.BaseScale, d.GetSecond(), d.GetThird());
    }
    if (options == Weekday.Wednesday || options == Weekday.Monday)
    {
      prefixMatches = from d in nodeProperties
                      where d.GetThird() != "" && d.GetThird().StartsWith(text, StringComparison.OrdinalIgnoreCase)
                      select new LabeledCoordinate(d.GetFirst(), ScaleConstants.WidthScale, d.GetSecond(), d.GetThird());
    }
    if (options == Weekday.Thursday || options == Weekday.Monday)
    {
      suffixMatches = from d in nodeProperties
                      where d.GetThird() != "" && d.GetThird().EndsWith(text, StringComparison.OrdinalIgnoreCase)
                      select new LabeledCoordinate(d.GetFirst(), ScaleConstants.HeightScale, d.GetSecond(), d.GetThird());
    }
    if (options == Weekday.Friday || options == Weekday.Monday)
    {
      containsMatches = from d in nodeProperties
                        where d.GetThird() != "" && d.GetThird().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
                        select new LabeledCoordinate(d.GetFirst(), ScaleConstants.DepthScale, d.GetSecond(), d.GetThird());
    }

    return exactMatches.Union(prefixMatches).Union(suffixMatches).Union(containsMatches);
  }

  /// <summary>
  /// Selects the plan node with the specified id in the graph.
  /// </summary>
  /// <param name="nodeId">The unique id of the plan node to navigate to.</param>
  public void SelectNodeById(long nodeId)
  {
    Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay foundNode = (from n in ((GraphCtrl)this.GraphControl).Nodes.Cast<Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay>()
                                                                            where n.ID == nodeId
                                                                            select n).FirstOrDefault();
    if (foundNode == null)
    {
      // The node is looked up before anything else, so an unknown id throws without changing the
      // graph's state.
      throw new Exception("Node " + nodeId.ToString() + " could not be found in the plan.");
    }

    ((GraphCtrl)this.GraphControl).SelectIDisplayObject(null);
    this.GraphControl.Activate();

    // See if the horizontal scrollbar is visible as a heuristic for determining
    // whether the node can be deterministically scrolled into view.
    if (((GraphCtrl)this.GraphControl).hScrollBar.Visible)
    {
      ((GraphCtrl)this.GraphControl).SelectNode(foundNode);

      // The node is only scrolled into view when the horizontal scrollbar is visible; otherwise it
      // is never selected here.
      System.Drawing.Rectangle r = foundNode.BoundingRect;

      double xFraction = (double)r.Left / ((GraphCtrl)this.GraphControl).WorldSize.Width;
      // Fraction of the world width where the node starts, scaled to the scrollbar range and
      // capped at Maximum. Example: Left 300 in a world 1200 wide gives 0.25, so a Maximum of 400
      // scrolls to 100. A zero world width makes the fraction infinite or NaN, and Convert.ToInt32
      // then throws OverflowException.
      int controlValue = Math.Min(Convert.ToInt32(((GraphCtrl)this.GraphControl).hScrollBar.Maximum * xFraction), ((GraphCtrl)this.GraphControl).hScrollBar.Maximum);
      ((GraphCtrl)this.GraphControl).hScrollBar.Value = controlValue;
    }
  }

  /// <summary>
  /// Returns a bitmap image of the plan.
  /// </summary>
  /// <returns>A bitmap image of the plan.</returns>
  public Bitmap CaptureImage()
  {
    int width = 0; int height = 0;
    try
    {
      Bitmap top = null;
      // A missing content control throws here, which the outer catch turns into the placeholder
      // image.
      Bitmap bottom = new Bitmap(this.ContentControl.Width, this.ContentControl.Height);

      try
      {
        this.ContentControl.DrawToBitmap(bottom, new Rectangle(0, 0, this.ContentControl.Width, this.ContentControl.Height));

        ((GraphCtrl)this.GraphControl).CopyGraphBitmapToClipboard();

        // These are set before the clipboard image is read, so a failure after this point logs the
        // graph bounds rather than zeros.
        width = ((GraphCtrl)this.GraphControl).WorldControlBounds.Width;
        height = ((GraphCtrl)this.GraphControl).WorldControlBounds.Height;

        // Clipboard.GetImage returns null when the clipboard holds no image, so top.Width throws
        // and the catch below returns the placeholder. Capturing this way replaces the user's
        // clipboard contents.
        using (top = Clipboard.GetImage() as Bitmap)
        {
          // The content control is stacked above the graph, so the widths take the maximum and the
          // heights add. Example: content 800x200 and graph 1000x600 give 1000x800.
          width = Math.Max(bottom.Width, top.Width);
          height = bottom.Height + top.Height;

          Bitmap result = new Bitmap(width, height);
          Point origin = new Point(0, 0);

          using (Graphics g = Graphics.FromImage(result))
          {
            // The white fill covers the strip beside whichever image is narrower.
            g.FillRectangle(Brushes.White, 0, 0, result.Width, result.Height);
            g.DrawImage(bottom, origin);
            origin = new Point(origin.X, origin.Y + bottom.Height);
            g.DrawImage(top, origin);
          }

          // The caller owns and disposes the returned bitmap; top and bottom are disposed here.
          return result;
        }
      }
      finally
      {
        if (bottom != null)
        {
          bottom.Dispose();
        }
      }
    }
    catch (Exception ex)
    {
      TraceLog.LogError("Error generating plan: Width = {0} * Height = {1}", Formatter.FormatValues(new object[] { width, height }), ex);
      var lines = new string[]{"An exception has occurred while trying to generate the plan graph", Environment.NewLine,
                  "The plan XML was pasted to the query editor", Environment.NewLine,
                  "Copy and paste the following lines to an email"};
      var s1 = String.Format("width = {0}, height = {1}", width, height);
      MessageBox.Show(string.Concat(lines) + s1, "SSMSBoost", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      // A 1x1 bitmap is returned on any failure, so callers never receive null.
      return new Bitmap(1, 1);
    }
  }
}
