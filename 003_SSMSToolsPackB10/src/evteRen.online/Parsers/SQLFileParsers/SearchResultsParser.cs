/*
 * Searches and drives a query execution plan graph shown inside a host control. The constructor
 * finds the graph control and an information panel among the host's child controls, and the other
 * members read from those two. Searches match a string against each node's display name and
 * against the text of each node's properties. Each hit is tagged with a scale factor for its kind
 * of match, and the hits are merged and sorted. A caller can then select and scroll to a hit by
 * node ID, or capture the panel and graph as one stacked bitmap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.AnalysisServices.Graphing;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using NodeDisplay = Microsoft.SqlServer.Management.SqlMgmt.ShowPlan.NodeDisplay;

public class PlanNodeSearch
{
	#region Properties

	public Control Host { get; private set; }
	public GraphControl Graph { get; private set; }
	public UserControl Panel { get; private set; }
	
	/// <summary>
	/// Reads the plan name from the root node's original data and falls back to the default-name
	/// key. Either value is skipped if it is missing or not a string, and the empty string is the
	/// last fallback.
	/// </summary>
	public string RootStatementText => Graph.RootNode.NodeOriginal.Root[ExecutionPlanKeys.ExecutionPlanName] as string ??
	                                   Graph.RootNode.NodeOriginal.Root[ExecutionPlanKeys.ExecutionPlanDefaultName] as string ??
	                                   string.Empty;

	#endregion

	#region Constructors and destructors

	public PlanNodeSearch(Control parentControl)
	{
		Host = parentControl;
		// Graph and Panel come only from the host's direct children. Either stays null when
		// nothing matches, and the later members assume both were found.
		Graph = Host.Controls.OfType<GraphControl>().FirstOrDefault();
		// Panel is picked by a substring of the child's full type name, and the first match wins.
		Panel = Host.Controls.Cast<UserControl>().Where(uc => uc.GetType().FullName.Contains(@"InformationBox")).FirstOrDefault();
	}
	#endregion

	#region Methods

	// ReSharper disable once CyclomaticComplexity
	public IEnumerable<LabeledAmount> Find(string searchString)
	{
		// All runs every kind of match against both names and properties.
		return FindNodes(searchString, SearchMode.All);
	}

	// ReSharper disable once CyclomaticComplexity
	public IEnumerable<LabeledAmount> FindNodes(string searchString, SearchMode searchWhere)
	{
		bool lookNotZero = searchWhere != SearchMode.None;
		// None returns an empty list without touching the graph.
		if (!lookNotZero) return new List<LabeledAmount>();

		IEnumerable<NodeDisplay> nodes = Graph.Nodes.Cast<NodeDisplay>();
		IEnumerable<LabeledAmount> searchResultsProperties = SearchNodeProperties(nodes, searchString, searchWhere);
		IEnumerable<LabeledAmount> searchResultsDisplayName = SearchNodeNames(nodes, searchString, searchWhere);
		// The queries are deferred, so nodes and property values are read only when the caller
		// enumerates the result, and each enumeration reads them again. Union drops entries that
		// compare equal under LabeledAmount's equality, and the rest sort by Key descending, then
		// by Amount ascending.
		return searchResultsDisplayName.Union(searchResultsProperties).OrderByDescending(a => a.Key)
									   .ThenBy(a => a.Amount);
	}

	// ReSharper disable once CyclomaticComplexity
	private IEnumerable<LabeledAmount> SearchNodeNames(IEnumerable<NodeDisplay> nodes, string searchString, SearchMode searchWhere)
	{
		// In All mode every flag is true, so one name can hit several kinds. Searching "Sort" on a
		// node named "Sort" yields Factor1, Factor2, Factor3 and Factor4 entries, and whether
		// Union merges them depends on how LabeledAmount compares.
		bool lookEquals = searchWhere == SearchMode.Equals || searchWhere == SearchMode.All;
		bool lookStartsWith = searchWhere == SearchMode.StartsWith || searchWhere == SearchMode.All;
		bool lookEndsWith = searchWhere == SearchMode.EndsWith || searchWhere == SearchMode.All;
		bool lookContains = searchWhere == SearchMode.Contains || searchWhere == SearchMode.All;

		// Each kind starts as an empty list so that a disabled kind adds nothing to the final
		// Union.
		IEnumerable<LabeledAmount> equalsResults = new List<LabeledAmount>(), startsWithResults = new List<LabeledAmount>(), endsWithResults = new List<LabeledAmount>(), containsResults = new List<LabeledAmount>();

		if (lookEquals)
		{
			IEnumerable<NodeDisplay> allEquals = nodes.Where(a => a.DisplayName.Equals(searchString, StringComparison.OrdinalIgnoreCase));
			equalsResults = allEquals.Select(a => new LabeledAmount(a.ID, ScaleFactors.Factor1, "Name", a.DisplayName));
		}

		if (lookStartsWith)
		{
			// An empty search string passes StartsWith, EndsWith and IndexOf for every name, so
			// those kinds return every node, while Equals then matches only an empty name.
			IEnumerable<NodeDisplay> allStartsWith = nodes.Where(a => a.DisplayName.StartsWith(searchString, StringComparison.OrdinalIgnoreCase));
			startsWithResults = allStartsWith.Select(a => new LabeledAmount(a.ID, ScaleFactors.Factor2, "Name", a.DisplayName));
		}

		if (lookEndsWith)
		{
			IEnumerable<NodeDisplay> allEndsWith = nodes.Where(a => a.DisplayName.EndsWith(searchString, StringComparison.OrdinalIgnoreCase));
			endsWithResults = allEndsWith.Select(a => new LabeledAmount(a.ID, ScaleFactors.Factor3, "Name", a.DisplayName));
		}

		if (lookContains)
		{
			IEnumerable<NodeDisplay> allContains = nodes.Where(a => a.DisplayName.IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0);
			containsResults = allContains.Select(a => new LabeledAmount(a.ID, ScaleFactors.Factor4, "Name", a.DisplayName));
		}

		return equalsResults.Union(startsWithResults).Union(endsWithResults).Union(containsResults);
	}

	// ReSharper disable once CyclomaticComplexity
	private IEnumerable<LabeledAmount> SearchNodeProperties(IEnumerable<NodeDisplay> nodes, string searchString, SearchMode searchWhere)
	{
		bool lookNotZero = searchWhere != SearchMode.None;
		// Uses the same early exit as FindNodes, so the method also returns nothing for None when
		// called on its own.
		if (!lookNotZero) return new List<LabeledAmount>();

		bool lookEquals = searchWhere == SearchMode.Equals || searchWhere == SearchMode.All;
		bool lookStartsWith = searchWhere == SearchMode.StartsWith || searchWhere == SearchMode.All;
		bool lookEndsWith = searchWhere == SearchMode.EndsWith || searchWhere == SearchMode.All;
		bool lookContains = searchWhere == SearchMode.Contains || searchWhere == SearchMode.All;

		IEnumerable<LabeledAmount> equalsResults = new List<LabeledAmount>(), startsWithResults = new List<LabeledAmount>(), endsWithResults = new List<LabeledAmount>(), containsResults = new List<LabeledAmount>();
		
		// Flattens every node into one triple per property descriptor: node ID, property name and
		// value text, with a null value turned into the empty string. Because this is lazy, each
		// enabled kind below walks the properties and calls GetValue again.
		IEnumerable<Triple<long, string, string>> nodesWithProperties = nodes.SelectMany(nd => nd.NodeOriginal.Properties.Cast<PropertyDescriptor>(), (nd, propDesc) =>
																											 new Triple<long, string, string>(nd.ID, propDesc.Name, (propDesc.GetValue(nd) ?? string.Empty).ToString()));

		if (lookEquals)
		{
			// Empty values are excluded in every kind, so null or empty properties never match,
			// even for an empty search string.
			IEnumerable<Triple<long, string, string>> nodesEquals = nodesWithProperties.Where(a => a.GetThird() != string.Empty && a.GetThird().Equals(searchString, StringComparison.OrdinalIgnoreCase));
			equalsResults = nodesEquals.Select(a => new LabeledAmount(a.GetFirst(), ScaleFactors.Factor1, a.GetSecond(), a.GetThird()));
		}

		if (lookStartsWith)
		{
			IEnumerable<Triple<long, string, string>> nodesStartsWith = nodesWithProperties.Where(a => a.GetThird() != string.Empty && a.GetThird().StartsWith(searchString, StringComparison.OrdinalIgnoreCase));
			startsWithResults = nodesStartsWith.Select(a => new LabeledAmount(a.GetFirst(), ScaleFactors.Factor2, a.GetSecond(), a.GetThird()));
		}

		if (lookEndsWith)
		{
			IEnumerable<Triple<long, string, string>> nodesEndsWith = nodesWithProperties.Where(a => a.GetThird() != string.Empty && a.GetThird().EndsWith(searchString, StringComparison.OrdinalIgnoreCase));
			endsWithResults = nodesEndsWith.Select(a => new LabeledAmount(a.GetFirst(), ScaleFactors.Factor3, a.GetSecond(), a.GetThird()));
		}

		if (lookContains)
		{
			IEnumerable<Triple<long, string, string>> nodesContains = nodesWithProperties.Where(a => a.GetThird() != string.Empty && a.GetThird().IndexOf(searchString, StringComparison.OrdinalIgnoreCase) >= 0);
			containsResults = nodesContains.Select(a => new LabeledAmount(a.GetFirst(), ScaleFactors.Factor4, a.GetSecond(), a.GetThird()));
		}

		return equalsResults.Union(startsWithResults).Union(endsWithResults).Union(containsResults);
	}


	public void SelectNodeById(long nodeId)
	{
		// nodeId must belong to a node in the current graph; otherwise an exception is thrown
		// before the selection changes.
		NodeDisplay targetNode = Graph.Nodes.Cast<NodeDisplay>()
								.Where(nd => nd.ID == nodeId).FirstOrDefault();

		if (targetNode == null) throw new Exception($"Could not find a node to select from ID: {nodeId}.");

		// Clearing the selection first leaves the target as the only selected object.
		Graph.SelectIDisplayObject(null);
		Graph.SelectNode(targetNode);
		Graph.Activate();

		// Without a visible horizontal scrollbar the whole width is already shown, so there is
		// nothing to scroll.
		if (!Graph.hScrollBar.Visible) return;

		Rectangle targetNodesBounds = targetNode.BoundingRect;
		// Maps the node's left edge to the same fraction of the scroll range. A Left of 500 in a
		// world 2000 wide with Maximum 400 gives 0.25 × 400 = 100, and Math.Min keeps the result
		// at or below Maximum.
		double scrollPercent = (double)targetNodesBounds.Left / Graph.WorldSize.Width;
		int scrollValue = Math.Min(Convert.ToInt32(Graph.hScrollBar.Maximum * scrollPercent),
								   Graph.hScrollBar.Maximum);

		Graph.hScrollBar.Value = scrollValue;
	}

	public Bitmap CaptureGraphImage()
	{
		// Declared outside the try so the catch can log whatever sizes were reached.
		int maxWidth = 0, maxHeight = 0;
		Bitmap returnBitmap = null;

		try
		{
			Bitmap mergedBitmap = null;

			// get the information box's bitmap
			using (Bitmap bMapPlan = new Bitmap(Panel.Width, Panel.Height))
			{
				Panel.DrawToBitmap(bMapPlan, new Rectangle(0, 0, Panel.Width, Panel.Height));

				// These first values record the graph's world size for the log in case a later
				// step fails; the merged size overwrites them on success.
				Size tempgCBounds = Graph.WorldControlBounds;
				maxWidth = tempgCBounds.Width;
				tempgCBounds = Graph.WorldControlBounds;
				maxHeight = tempgCBounds.Height;
				// The graph image passes through the system clipboard and replaces whatever it
				// held. If GetImage yields no Bitmap, the null reference below lands in the catch.
				Graph.CopyGraphBitmapToClipboard();

				using (Bitmap originalSelectedBitmap = Clipboard.GetImage() as Bitmap)
				{
					// merge into one Bitmap
					maxWidth = Math.Max(bMapPlan.Width, originalSelectedBitmap.Width);
					// The panel sits above the graph, so the width is the wider of the two and the
					// height is their sum: an 800×120 panel and a 1200×600 graph give 1200×720.
					maxHeight = bMapPlan.Height + originalSelectedBitmap.Height;
					mergedBitmap = new Bitmap(maxWidth, maxHeight);
					Point drawPoint = new Point(0, 0);

					using(Graphics g = Graphics.FromImage(mergedBitmap))
					{
						// The white fill covers the strip beside the narrower image, which would
						// otherwise stay transparent.
						g.FillRectangle(Brushes.White, 0, 0, mergedBitmap.Width, mergedBitmap.Height);
						g.DrawImage(bMapPlan, drawPoint);
						drawPoint = new Point(drawPoint.X, drawPoint.Y + bMapPlan.Height);
						g.DrawImage(originalSelectedBitmap, drawPoint);
					}
				}
			}

			returnBitmap = mergedBitmap;
		}
		catch (Exception ex)
		{
			TraceLogger.LogException("Could not get the bitmaps.", DevToolkit.DescribeObjects(new object[] { maxWidth, maxHeight }), ex);
			// A failure yields a 1×1 bitmap rather than null, so callers always get an image, and
			// the error is both logged and shown to the user.
			returnBitmap = new Bitmap(1, 1);

			// we don't want the entire thing to fail if the above doesn't work for whatever reason.
			// can happen if the parent control changes and these calls are no longer correct.
			string[] messageParts = { @"Could not export the execution graph because of the following error.",
									  Environment.NewLine,
									  @"If this continues, you can open an Issue at:",
									  Environment.NewLine,
									  @"https://issues.example/plan-tools",
									  $"Debugging info: {maxWidth}, {maxHeight}" };
			MessageBox.Show(string.Concat(messageParts),
							@"Could not make the Bitmap to save.",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
		}

		// The returned bitmap is newly created here, so the caller owns it and must dispose it.
		return returnBitmap;
	}
	#endregion
}
