/*
 * Finds the controls under a host whose runtime type is named QueryResultsControl and wraps each
 * in a PlanNodeSearch, so that searches and image captures can run across all of them. The list is
 * built once in the constructor, so controls added to the host later are missed until a new
 * instance is made.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class ControlItems
{
	#region Properties

	public Control Host { get; private set; }

	public List< PlanNodeSearch > Items { get; private set; }

	#endregion

	#region Constructor

	public ControlItems( Control host )
	{
		IEnumerable< Control > controls = GridExtensions.GetDescendantControls( host );

		this.Items = controls.Where( ( Control ) => Control.GetType().Name == "QueryResultsControl" ).Select( ( Control ) => new PlanNodeSearch( Control ) ).ToList();

		this.Host = host;
	}

	#endregion

	#region Functions

	/// <summary>
	/// Searches with EXACT_MATCH.
	/// </summary>
	public virtual IDictionary< PlanNodeSearch, IEnumerable< LabeledAmount > > FindMatches( string ControlNameToPaint )
	{
		return this.FindMatches( ControlNameToPaint, SearchMode.EXACT_MATCH );
	}

	public virtual IDictionary< PlanNodeSearch, IEnumerable< LabeledAmount > > FindMatches( string ControlNameToPaint, SearchMode MatchType )
	{
		// Every item gets an entry, even one whose match sequence is empty.
		var columnColorsToPaint = this.Items.Select
		(
			item => new { Item = item, Matches = item.FindNodes( ControlNameToPaint, MatchType ) }
		).ToDictionary( entry => entry.Item, entry => entry.Matches );


		return columnColorsToPaint;
	}

	public Bitmap GetFocusedBitmap()
	{
		// Returns null when no item's panel or graph has focus.
		return this.Items.Where( ( item ) => item.Panel.Focused || item.Graph.Focused ).Select( ( item ) => item.CaptureGraphImage() ).FirstOrDefault();
	}

	public IEnumerable< Bitmap > GetBitmaps ()
	{
		// Select is deferred, so images are captured only when the result is enumerated, and again
		// on each enumeration.
		return this.Items.Select( ( item ) => item.CaptureGraphImage() );
	}

	#endregion
}
