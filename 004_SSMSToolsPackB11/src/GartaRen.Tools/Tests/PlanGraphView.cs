/*
 * Wraps a showplan control tree so that a caller can search, select and capture the graphical
 * query plan inside it. The constructor finds the GraphControl and its host once, and every other
 * member works through those two references. The search members compare a search string against
 * each node's display name and against the text of each node's properties, then merge and sort the
 * tagged matches. Selection takes an ID from those matches, and CaptureImage stacks a screenshot
 * of the host over the full graph image, which it reads through the clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Microsoft.SqlServer.Management.SqlMgmt.ShowPlan;

public class PlanGraphView
{
	public PlanGraphView( Control atopmostControl )
	{
		RootControl = atopmostControl;
		// Both lookups take the first match in the flattened list under the root; if none is found
		// the property stays null and later members throw when they use it.
		var loControls = RootControl.Flatten().ToList();
		Graph = loControls.OfType< GraphControl >().FirstOrDefault();
		GraphHost = loControls.Where( oControl => oControl.GetType().FullName.Contains( "SplitContainer" ) ).FirstOrDefault();
	}

	public string GraphTitle
	{
		// Reads the statement text from the first of two paths that yields a string and returns an
		// empty string when neither does.
		get { return ( Graph.RootNode.NodeOriginal.Root[ "TopQuery.QueryPlan.BatchSequence.Batch.Statements.StmtSelect.StatementText" ] as string ) ?? ( Graph.RootNode.NodeOriginal.Root[ "TopBatch.BatchSequence.Batch.Statements.StmtSimple.StatementText" ] as string ) ?? ""; }
	}

	public Control RootControl
	{
		get; private set;
	}

	public GraphControl Graph
	{
		get; private set;
	}

	public Control GraphHost
	{
		get; private set;
	}

	/// <summary>
	/// Ordinal.One turns on all four comparisons in both search methods.
	/// </summary>
	public IEnumerable< LabeledValue > FindRows( string ab )
	{
		return FindRowsByMode( ab, Ordinal.One );
	}
	
	/// <summary>
	/// Ordinal.Two compares for equality, Three for prefix, Four for suffix, Five for containment
	/// and One for all four, while Zero returns an empty list. Name matches and property matches
	/// are merged, then sorted by c descending and by d.
	/// </summary>
	public IEnumerable< LabeledValue > FindRowsByMode( string ab, Ordinal ac )
	{
		if ( ac == Ordinal.Zero )
		{
			return new List< LabeledValue >();
		}

		var loNodes = Graph.Nodes.Cast< NodeDisplay >();
		var loPropertyMatches = SearchProperties( loNodes, ab, ac );
		var loNodeMatches = SearchNodes( loNodes, ab, ac );

		return loNodeMatches.Union( loPropertyMatches ).OrderByDescending( oMatch => oMatch.c ).ThenBy( oMatch => oMatch.d );
	}

	/// <summary>
	/// Each comparison ignores case and tags its matches with its own RatioTable value. With an
	/// empty search string, every name passes the prefix, suffix and containment tests.
	/// </summary>
	private IEnumerable< LabeledValue > SearchNodes( IEnumerable< NodeDisplay > aoNodes, String asSearchString, Ordinal acSearchType )
	{
		var loFound = new List< LabeledValue >();
		var loContains = new List< LabeledValue >();
		var loBeginsWith = new List< LabeledValue >();
		var loEndsWith = new List< LabeledValue >();

		if ( acSearchType == Ordinal.Two || acSearchType == Ordinal.One )
		{
			loFound = ( from oNode in aoNodes where oNode.DisplayName.Equals( asSearchString, StringComparison.OrdinalIgnoreCase ) select new LabeledValue( oNode.ID, RatioTable.Scale, "Node", oNode.DisplayName ) ).ToList();
		}

		if ( acSearchType == Ordinal.Three || acSearchType == Ordinal.One )
		{
			loBeginsWith = ( from oNode in aoNodes where oNode.DisplayName.StartsWith( asSearchString, StringComparison.OrdinalIgnoreCase ) select new LabeledValue( oNode.ID, RatioTable.Offset, "Node", oNode.DisplayName ) ).ToList();
		}

		if ( acSearchType == Ordinal.Four || acSearchType == Ordinal.One )
		{
			loEndsWith = ( from oNode in aoNodes where oNode.DisplayName.EndsWith( asSearchString, StringComparison.OrdinalIgnoreCase ) select new LabeledValue( oNode.ID, RatioTable.Gain, "Node", oNode.DisplayName ) ).ToList();
		}

		if ( acSearchType == Ordinal.Five || acSearchType == Ordinal.One )
		{
			// An IndexOf result that is not negative means the name contains the search string.
			loContains = ( from oNode in aoNodes where ( oNode.DisplayName.IndexOf( asSearchString, StringComparison.OrdinalIgnoreCase ) < 0 ) == false select new LabeledValue( oNode.ID, RatioTable.Margin, "Node", oNode.DisplayName ) ).ToList();
		}

		return loFound.Union( loBeginsWith ).Union( loEndsWith ).Union( loContains );
	}

	private IEnumerable< LabeledValue > SearchProperties( IEnumerable< NodeDisplay > aoNodes, string asSearchString, Ordinal acSearchType )
	{
		if ( acSearchType == Ordinal.Zero )
		{
			return new List< LabeledValue >();
		}

		// This query is deferred and runs again for each enabled comparison, so with Ordinal.One
		// every property value is read four times. Each Triple holds the node ID, the property
		// name and the value text, with null values turned into an empty string.
		var loNodePropertyList = from oNode in aoNodes
			from oProperty in oNode.NodeOriginal.Properties.Cast< PropertyDescriptor >()
			select new Triple< long, string, string >( oNode.ID, oProperty.Name, ( oProperty.GetValue( oNode ) ?? "" ).ToString() );

		var loFound = new List< LabeledValue >();
		var loBeginsWith = new List< LabeledValue >();
		var loContainsWith = new List< LabeledValue >();
		var loEndsWith = new List< LabeledValue >();

		if ( acSearchType == Ordinal.Two || acSearchType == Ordinal.One )
		{
			// Empty values are skipped in every mode, so an empty search string cannot match a
			// blank property.
			loFound = ( from oProperty in loNodePropertyList
				where oProperty.Third() != String.Empty && oProperty.Third().Equals( asSearchString, StringComparison.OrdinalIgnoreCase )
				select new LabeledValue( oProperty.First(), RatioTable.Scale, oProperty.Second(), oProperty.Third() ) ).ToList();
		}

		if ( acSearchType == Ordinal.Three || acSearchType == Ordinal.One )
		{
			loBeginsWith = ( from oProperty in loNodePropertyList
				where oProperty.Third() != String.Empty && oProperty.Third().StartsWith( asSearchString, StringComparison.OrdinalIgnoreCase )
				select new LabeledValue( oProperty.First(), RatioTable.Offset, oProperty.Second(), oProperty.Third() ) ).ToList();
		}

		if ( acSearchType == Ordinal.Four || acSearchType == Ordinal.One )
		{
			loEndsWith = ( from oProperty in loNodePropertyList
				where oProperty.Third() != String.Empty && oProperty.Third().EndsWith( asSearchString, StringComparison.OrdinalIgnoreCase )
				select new LabeledValue( oProperty.First(), RatioTable.Gain, oProperty.Second(), oProperty.Third() ) ).ToList();
		}

		if ( acSearchType == Ordinal.Five || acSearchType == Ordinal.One )
		{
			loContainsWith = ( from oProperty in loNodePropertyList
				where oProperty.Third() != String.Empty && ( oProperty.Third().IndexOf( asSearchString, StringComparison.OrdinalIgnoreCase ) < 0 ) == false
				select new LabeledValue( oProperty.First(), RatioTable.Margin, oProperty.Second(), oProperty.Third() ) ).ToList();
		}

		return loFound.Union( loBeginsWith ).Union( loEndsWith ).Union( loContainsWith );
	}

	/// <summary>
	/// Throws when no node has the ID. Otherwise it clears the current selection, selects the node,
	/// activates the graph and scrolls horizontally to it.
	/// </summary>
	public void SelectNodeById( long alIndex )
	{
		var loNode = ( from oNode in Graph.Nodes.Cast< NodeDisplay >() where oNode.ID == alIndex select oNode ).FirstOrDefault();

		if ( loNode == null )
		{
			throw new Exception( "Node id " + alIndex.ToString() + " was not found" );
		}

		Graph.SelectIDisplayObject( null );

		Graph.SelectNode( loNode );

		Graph.Activate();

		if ( Graph.hScrollBar.Visible )
		{
			var loBounds = loNode.BoundingRect;
			// The node's left edge as a fraction of the world width is scaled to the scrollbar
			// range and capped at its maximum. For example, Left 300, width 1200 and Maximum 400
			// give 0.25 and a value of 100.
			var ldLeftOverWidth = loBounds.Left * 1.0 / Graph.WorldSize.Width;
			var lnValue = Math.Min( Convert.ToInt32( Graph.hScrollBar.Maximum * ldLeftOverWidth ), Graph.hScrollBar.Maximum );
			Graph.hScrollBar.Value = lnValue;
		}
	}
	
	public Bitmap CaptureImage()
	{
		Bitmap loBitmap = null;

		int lnWidth = 0;
		int lnHeight = 0;

		try
		{
			using ( Bitmap loPlanBitmap = new Bitmap( GraphHost.Width, GraphHost.Height ) )
			{
				GraphHost.DrawToBitmap( loPlanBitmap, new Rectangle( 0, 0, GraphHost.Width, GraphHost.Height ) );

				lnWidth = Graph.WorldControlBounds.Width;
				lnHeight = Graph.WorldControlBounds.Height;
				// This replaces whatever the clipboard held. If it then holds no bitmap, the null
				// result throws on Width and the catch block runs.
				Graph.CopyGraphBitmapToClipboard();

				using ( var loClipboardBitmap = Clipboard.GetImage() as Bitmap )
				{
					// The output is as wide as the wider image and as tall as both images
					// together. For example, 800x200 over 1200x900 gives 1200x1100, with the graph
					// drawn at y 200.
					lnWidth = Math.Max( loPlanBitmap.Width, loClipboardBitmap.Width );
					lnHeight = loPlanBitmap.Height + loClipboardBitmap.Height;

					loBitmap = new Bitmap( lnWidth, lnHeight );

					var loPoint = new Point( 0, 0 );

					using ( var loGraphics = Graphics.FromImage( loBitmap ) )
					{
						// A white fill comes first so that the area beside the narrower image is
						// white.
						loGraphics.FillRectangle( Brushes.White, 0, 0, loBitmap.Width, loBitmap.Height );
						loGraphics.DrawImage( loPlanBitmap, loPoint );
						loPoint = new Point( loPoint.X, loPoint.Y + loPlanBitmap.Height );
						loGraphics.DrawImage( loClipboardBitmap, loPoint );
					}
				}
			}
		}
		catch ( Exception loError )
		{
			TraceLog.LogException( "Error in bitMapPlanResults with image saving", ArgumentFormatter.k( new object[] { lnWidth, lnHeight } ), loError );

			// On any failure the caller still gets a bitmap, only 1x1 in size. The logged size is
			// whatever was computed before the failure.
			loBitmap = new Bitmap( 1, 1 );

			MessageBox.Show( "1" + Environment.NewLine + "2" + Environment.NewLine + "3" + String.Format( "4", lnWidth, lnHeight ), "5", MessageBoxButtons.OK, MessageBoxIcon.Warning ) ;
		}

		return loBitmap;
	}
}
