/*
 * Holds a named, described group of ExplorerState entries with an enabled flag, kept in a
 * BindingList that callers can bind to. Add, Remove, Find and FindByName work on that list, and
 * Sort rebuilds it. ToXml and Parse convert a group to and from a Category element whose children
 * are the entries.
 */
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Xml.Linq;

using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

internal sealed class SelmeTroItemGroup
{
	/// <summary>
	/// Built by the static constructor with empty text. Parse never yields a group like this, since
	/// it returns null on a blank Script or Label.
	/// </summary>
	public static readonly SelmeTroItemGroup Default;

	private BindingList<ExplorerState> items;
	private string name;
	private bool enabled;
	private string description;

	public SelmeTroItemGroup( string name, string description, bool enabled )
	{
		this.SetName( name );
		this.SetDescription( description );
		this.SetEnabled( enabled );

		items = new BindingList<ExplorerState>();
	}

	public string GetName()
	{
		return name;
	}

	private void SetName( string value )
	{
		name = value;
	}

	public bool IsEnabled()
	{
		return enabled;
	}

	public void SetEnabled( bool value )
	{
		enabled = value;
	}

	public string GetDescription()
	{
		return description;
	}

	private void SetDescription( string value )
	{
		description = value;
	}

	public void Update( string name, string description )
	{
		this.SetName( name );
		this.SetDescription( description );
	}

	public void Add( ExplorerState state )
	{
		if( state != null )
		{
			// Contains compares with Equals, so a null or already-present state is silently
			// ignored.
			if( !items.Contains( state ) )
			{
				items.Add( state );
			}
		}
	}

	public void Sort()
	{
		// Replaces the list object. A list obtained earlier from GetItems keeps the old order and
		// no longer sees changes. OrderBy is stable, so ties keep insertion order.
		items = new BindingList<ExplorerState>( items.OrderBy<ExplorerState, int>( ( ExplorerState state ) => state.i() ).ToList<ExplorerState>() );
	}

	public ExplorerState Find( INavigableItem item )
	{
		foreach( ExplorerState current in items )
		{
			// Returns the first match in list order, or null when none matches.
			if( current.s( item ) )
			{
				ExplorerState result = current;
				return result;
			}
		}
		return null;
	}

	public ExplorerState FindByName( string name )
	{
		return items.Where(( ExplorerState state ) => state.e() == name ).FirstOrDefault<ExplorerState>();
	}

	/// <summary>
	/// Returns the live list, so edits made through it skip Add's null and duplicate checks.
	/// </summary>
	public BindingList<ExplorerState> GetItems()
	{
		return items;
	}

	public void Remove( ExplorerState state )
	{
		if( state != null )
		{
			items.Remove( state );
		}
	}

	public string ToXml()
	{
		// Written as Parse and the custom folders settings read it: a Category with its Script (name), Label and Existing.
		string text = string.Format( "<Category Script=\"{0}\" Label=\"{1}\" Existing=\"{2}\">", SecurityElement.Escape( this.GetName() ), SecurityElement.Escape( this.GetDescription() ), this.IsEnabled() );
		// Entries are appended in current list order.
		foreach( ExplorerState current in items )
		{
			text += current.r();
		}
		return text + "</Category>";
	}

	public static SelmeTroItemGroup Parse( string xml )
	{
		XDocument xDocument = XDocument.Parse( xml );
		// A missing attribute makes .Value throw a NullReferenceException; only a blank value
		// returns null.
		string value = xDocument.Root.Attribute( "Script" ).Value;
		if( string.IsNullOrWhiteSpace( value ) )
		{
			return null;
		}
		string value2 = xDocument.Root.Attribute( "Label" ).Value;
		if( string.IsNullOrWhiteSpace( value2 ) )
		{
			return null;
		}
		// bool.Parse accepts the "True"/"False" that ToXml writes, and throws FormatException on
		// anything else.
		bool existing = bool.Parse( xDocument.Root.Attribute( "Existing" ).Value );
		SelmeTroItemGroup group = new SelmeTroItemGroup( value, value2, existing );
		foreach( XElement current in xDocument.Root.Elements() )
		{
			// Only child elements named TreeNodeTypeId are read. Add then drops null or duplicate
			// results.
			if( !(current.Name != "TreeNodeTypeId") )
			{
				ExplorerState state = ExplorerState.q( current );
				group.Add( state );
			}
		}
		return group;
	}

	static SelmeTroItemGroup()
	{
		Default = new SelmeTroItemGroup( "", "", false );
	}
}
