/*
 * Wraps a control that hosts a showplan graph, finding among its descendants the GraphControl and
 * a panel whose type name contains ".MessageBox". It offers text search over node display names
 * and node property values, selection of a node by id with horizontal scrolling, and export of the
 * panel and graph as one image. Search runs one pass over names and one over property descriptors.
 * Each pass tags its hits with a rank constant for the kind of match. The passes are merged and
 * ordered by node id, so ids from search results can be passed straight to SelectNodeById.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.SqlServer.Management.SqlMgmt;
using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;
using System.Drawing;

/* this class intended for easy initialisation and manipulation with GraphCtrl class */
public class PlanGraphHost
{
	public PlanGraphHost(Control controlWithGraph)
	{
		RootControl = controlWithGraph;
		// Descendants are collected once so both lookups scan the same list; either property stays
		// null if nothing matches, and the other members assume both were found.
		var controlsInGraphTab = UiExtensions.GetDescendantControls(RootControl).ToList();
		PlanGraph = controlsInGraphTab.OfType<GraphControl>().FirstOrDefault();
		HostPanel = controlsInGraphTab.Where(c => c.GetType().FullName.Contains(".MessageBox")).FirstOrDefault();
	}
	
	/// <summary>
	/// Uses the root's "Statement" entry, then "QueryPlan", then an empty string; a non-string
	/// value in either slot also falls through because of the as cast.
	/// </summary>
	public string RootTitle { get => PlanGraph.RootNode.NodeOriginal.Root["Statement"] as string ?? 
			PlanGraph.RootNode.NodeOriginal.Root["QueryPlan"] as string ?? ""; }
	
	public Control RootControl { get; private set; }
	
	public GraphControl PlanGraph { get; private set; }
	
	public Control HostPanel { get; private set; }
	
	public IEnumerable<NamedCell> FindNodes (string text)
	{
		return FindMatchesOrdered(text, MatchMode.All);
	}
	
	/// <summary>
	/// Union drops entries that compare equal under NamedCell's equality; the merged list puts
	/// higher node ids first and orders each node's hits by Rank.
	/// </summary>
	public IEnumerable<NamedCell> FindMatchesOrdered (string text, MatchMode where)
	{
		if (where == MatchMode.None)
			return new List<NamedCell>();
		
		var allNodes = PlanGraph.Nodes.Cast<NodeDisplay>();
		
		var result2 =  GetSearchResultsProperties(allNodes, text, where);
		
		var result = GetSearchResultsNode(allNodes, text, where);
		
		return result.Union(result2).
			OrderByDescending(r => r.NodeId).
			ThenBy(r => r.Rank);
	}
	
	/// <summary>
	/// Under All a match can qualify in several modes, so the same node may appear up to four
	/// times: name "Sort" searched with "sort" is equal, starts with, ends with and contains. Empty
	/// text matches every node in every mode, since StartsWith("") is true and IndexOf("") returns
	/// 0.
	/// </summary>
	IEnumerable<NamedCell> GetSearchResultsNode (IEnumerable<NodeDisplay> allNodes, string text, MatchMode where)
	{
		IEnumerable<NamedCell> resultWhoseNameEqualsText = new List<NamedCell>();
		IEnumerable<NamedCell> resultWhoseNameStartsWithText = new List<NamedCell>();
		IEnumerable<NamedCell> resultWhoseNameEndsWithText = new List<NamedCell>();
		IEnumerable<NamedCell> resultWhereTextIsFoundOnlyByContains = new List<NamedCell>();
		
		// These queries are deferred and run only when the caller enumerates the result.
		if ((where == MatchMode.All) ||
			(where == MatchMode.Exact))
				resultWhoseNameEqualsText = allNodes.
					Where(n => n.DisplayName.Equals(text, StringComparison.OrdinalIgnoreCase)).
					Select(n => new NamedCell(n.ID, ConstantValues.Alpha, "Entire node name", n.DisplayName));
		
		if ((where == MatchMode.All) ||
			(where == MatchMode.StartsWith))
			resultWhoseNameStartsWithText = allNodes.
					Where(n => n.DisplayName.StartsWith(text, StringComparison.OrdinalIgnoreCase)).
					Select(n => new NamedCell(n.ID, ConstantValues.Beta, "First characters of node name", n.DisplayName));
			
		if ((where == MatchMode.All) ||
			(where == MatchMode.EndsWith))
			resultWhoseNameEndsWithText = allNodes.
					Where(n => n.DisplayName.EndsWith(text, StringComparison.OrdinalIgnoreCase)).
					Select(n => new NamedCell(n.ID, ConstantValues.Gamma, "Last characters of node name", n.DisplayName));
			
		if ((where == MatchMode.All) ||
			(where == MatchMode.Contains))
			resultWhereTextIsFoundOnlyByContains = allNodes.
					Where(n => n.DisplayName.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).
					Select(n => new NamedCell(n.ID, ConstantValues.Delta, "In the middle of node name", n.DisplayName));
		
		return resultWhoseNameEqualsText.
			Union(resultWhoseNameStartsWithText).
			Union(resultWhoseNameEndsWithText).
			Union(resultWhereTextIsFoundOnlyByContains);
	}
	
	/// <summary>
	/// Flattens every node's property descriptors into node id, name and value text; null values
	/// become "" and each filter rejects "", so empty properties never match, even for empty text.
	/// </summary>
	IEnumerable<NamedCell> GetSearchResultsProperties (IEnumerable<NodeDisplay> allNodes, string text, MatchMode where)
	{
		if (where == MatchMode.None)
			return new List<NamedCell>();
		
		// full property descriptions for all nodes
		var allPropertyDescriptions = allNodes.
			SelectMany(n => n.NodeOriginal.Properties.Cast<PropertyDescriptor>(), (n, d) => new  {
				NodeID = n.ID,
				DescriptorName = d.Name,
				DescriptorValue = (d.GetValue(n) ?? "").ToString()
			});
		
		IEnumerable<NamedCell> resultWhosePropertyValueEqualsText = new List<NamedCell>();
		IEnumerable<NamedCell> resultWhosePropertyValueStartsWithText = new List<NamedCell>();
		IEnumerable<NamedCell> resultWhosePropertyValueEndsWithText = new List<NamedCell>();
		IEnumerable<NamedCell> resultWhereTextIsFoundOnlyInPropertyValueByContains = new List<NamedCell>();
		
		// Because the flattened sequence is deferred, each enabled mode enumerates all descriptors
		// again and calls GetValue again.
		if ((where == MatchMode.All) ||
			(where == MatchMode.Exact))
			resultWhosePropertyValueEqualsText = allPropertyDescriptions.
				Where(d => (d.DescriptorValue != "") &&
					d.DescriptorValue.Equals(text, StringComparison.OrdinalIgnoreCase)).
				Select(d => new NamedCell(d.NodeID, ConstantValues.Alpha, d.DescriptorName, d.DescriptorValue));
		
		if ((where == MatchMode.All) ||
			(where == MatchMode.StartsWith))
			resultWhosePropertyValueStartsWithText = allPropertyDescriptions.
				Where(d => d.DescriptorValue != "" &&
					d.DescriptorValue.StartsWith(text, StringComparison.OrdinalIgnoreCase)).
				Select(d => new NamedCell(d.NodeID, ConstantValues.Beta, d.DescriptorName, d.DescriptorValue));
			
		if ((where == MatchMode.All) ||
			(where == MatchMode.EndsWith))
			resultWhosePropertyValueEndsWithText = allPropertyDescriptions.
				Where(d => d.DescriptorValue != "" &&
					d.DescriptorValue.EndsWith(text, StringComparison.OrdinalIgnoreCase)).
				Select(d => new NamedCell(d.NodeID, ConstantValues.Gamma, d.DescriptorName, d.DescriptorValue));
			
		if ((where == MatchMode.All) ||
			(where == MatchMode.Contains))
			resultWhereTextIsFoundOnlyInPropertyValueByContains = allPropertyDescriptions.
				Where(d => d.DescriptorValue != "" &&
					d.DescriptorValue.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).
				Select(d => new NamedCell(d.NodeID, ConstantValues.Delta,  d.DescriptorName,  d.DescriptorValue));
			
		return resultWhosePropertyValueEqualsText.
			Union(resultWhosePropertyValueStartsWithText).
			Union(resultWhosePropertyValueEndsWithText).
			Union(resultWhereTextIsFoundOnlyInPropertyValueByContains);
	}
	
	/// <summary>
	/// Throws if no node has the id; otherwise clears the current selection by passing null,
	/// selects the node and activates the graph.
	/// </summary>
	public void SelectNodeById (long nodeId)
	{
		var nodeToShow = PlanGraph.Nodes.Cast<NodeDisplay>().Where(n => n.ID == nodeId).FirstOrDefault();
		
		if (nodeToShow == null)
			throw new Exception($"Failed to find search result node with id={nodeId} in the graph");
		
		PlanGraph.SelectIDisplayObject(null);
		
		PlanGraph.SelectNode(nodeToShow);
		
		PlanGraph.Activate();
		
		// Only the horizontal bar moves: the node's left edge as a fraction of world width,
		// applied to Maximum and clamped. Left 300 in width 1200 with Maximum 800 gives ratio 0.25
		// and Value 200.
		if (PlanGraph.hScrollBar.Visible) {
			var ratio = nodeToShow.BoundingRect.Left * 1d / PlanGraph.WorldSize.Width;
			PlanGraph.hScrollBar.Value = Math.Min(Convert.ToInt32(PlanGraph.hScrollBar.Maximum * ratio), PlanGraph.hScrollBar.Maximum);
		}
	}
	
	/// <summary>
	/// Returns a new bitmap the caller must dispose; on failure it logs, shows a message box and
	/// returns a 1x1 bitmap.
	/// </summary>
	public Bitmap CaptureGraphImage ()
	{
		var width = 0;
		var height = 0;
		Bitmap bitmapOfGraph = null;

		try {
			
			using (var bitmapOfTabWithStatistics = new Bitmap(HostPanel.Width, HostPanel.Height)) {
				HostPanel.DrawToBitmap(bitmapOfTabWithStatistics, new Rectangle(0, 0, HostPanel.Width, HostPanel.Height));
				
				// Set before the clipboard step so that, if it throws, the log reports the graph's
				// world size; on success both are replaced by the combined size.
				width = PlanGraph.WorldControlBounds.Width;
				height = PlanGraph.WorldControlBounds.Height;
				
				// The graph image goes through the clipboard, which replaces whatever the
				// clipboard held.
				PlanGraph.CopyGraphBitmapToClipboard();
				
				using (var bitmapFromGraphTwo = Clipboard.GetImage() as Bitmap) {
					
					// Width is the wider image and height the sum: panel 600x150 over graph
					// 900x400 gives 900x550, and the white fill covers what the narrower image
					// leaves.
					width = Math.Max(bitmapOfTabWithStatistics.Width, bitmapFromGraphTwo.Width);
					height = bitmapOfTabWithStatistics.Height + bitmapFromGraphTwo.Height;
					
					// diposable result
					bitmapOfGraph = new Bitmap(width, height);
					
					var start = new Point(0, 0);
					
					using (var g = Graphics.FromImage(bitmapOfGraph)) {
						g.FillRectangle(Brushes.White, 0, 0, bitmapOfGraph.Width, bitmapOfGraph.Height);
						
						g.DrawImage(bitmapOfTabWithStatistics, start);
						// The graph is drawn directly below the panel snapshot.
						start = new Point(start.X, start.Y + bitmapOfTabWithStatistics.Height);
						g.DrawImage(bitmapFromGraphTwo, start);
					}
				
				} // don't keep reference to an image in the clipboard
			}
		
		} catch (Exception e) {
			
			var sbMessage = "Failed to make an image of graph";
			// importantly log image width and height for diagnostics
			DiagnosticsLog.LogException(sbMessage, AppUtilities.JoinObjectDescriptions(new object[] { width, height }), e);
			
			// A 1x1 image keeps the return non-null for callers after a failure.
			bitmapOfGraph = new System.Drawing.Bitmap(1, 1);
			
			MessageBox.Show($"Graph may gave failed to be copied completely.{Environment.NewLine}" +
				$"Image is possibly clipped, because it's too large.{Environment.NewLine}" +
				"Image size: " + string.Format("width={0} height={1}", width, height), "Failed to print graph using buffer method", 
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		return bitmapOfGraph;
	}
}
