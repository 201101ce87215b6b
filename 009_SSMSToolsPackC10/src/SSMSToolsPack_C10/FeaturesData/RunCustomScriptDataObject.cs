using System;
using System.Linq;
using SSMSToolsPackFeatures.RunCustomScript;

/// <summary>
/// Data from settings
/// </summary>
[System.Runtime.InteropServices.ComVisible( false )]
internal sealed class ScriptEntry
{
	private string _name;
	private string _sql;
	private bool _external;
	private bool _execute;
	private long _node;
	private int _pos;

	/// <summary>
	/// Конструктор
	/// </summary>
	/// <param name="name">Название скрипта</param>
	public ScriptEntry( string name )
	{
		_name = string.Empty;
		_sql = string.Empty;
		_execute = true;
		_name = name;
		// A name missing from the settings gives index -1, so the entry keeps the passed name and
		// the defaults above.
		this.LoadFromSettingsObject( RunCustomScriptSettings.Current.ScriptNames.IndexOf( name ) );
	}

	/// <summary>
	/// Helper method which loads the script values from the settings
	/// </summary>
	/// <param name="index">Index</param>
	private void LoadFromSettingsObject( int index )
	{
		// The settings hold parallel lists, and one entry is read only when every list has an item
		// at this index. Otherwise the fields keep their constructor defaults.
		if ( index < 0 ||
			RunCustomScriptSettings.Current.ScriptNames.Count <= index ||
			RunCustomScriptSettings.Current.RunScript.Count <= index ||
			RunCustomScriptSettings.Current.External.Count <= index ||
			RunCustomScriptSettings.Current.ScriptNodes.Count <= index ||
			RunCustomScriptSettings.Current.ScriptSQL.Count <= index )
		{
			return;
		}

		_name = RunCustomScriptSettings.Current.ScriptNames[index];

		// An unparseable flag means the script runs.
		if ( !bool.TryParse( RunCustomScriptSettings.Current.RunScript[index], out _execute ) )
		{
			_execute = true;
		}

		if ( !bool.TryParse( RunCustomScriptSettings.Current.External[index], out _external ) )
		{
			_external = false;
		}

		if ( !long.TryParse( RunCustomScriptSettings.Current.ScriptNodes[index], out _node ) )
		{
			_node = 0;
		}

		_sql = RunCustomScriptSettings.Current.ScriptSQL[index];

		// Entries without a stored position get one past the highest position stored, and the
		// value is written back to the settings. For example, stored "1", "3" adds "4". An empty
		// list adds "1". Unparseable values count as 0.
		if ( index >= RunCustomScriptSettings.Current.ScriptPosition.Count )
		{
			var scriptPositionList = System.Linq.Enumerable.OfType<string>( RunCustomScriptSettings.Current.ScriptPosition ).Select( pos =>
			{
				int value;
				int.TryParse( pos, out value );
				return value;
			} ).ToList();

			var val = 0;

			if ( scriptPositionList.Count > 0 )
			{
				val = scriptPositionList.Max();
			}

			RunCustomScriptSettings.Current.ScriptPosition.Add( ( val + 1 ).ToString() );
		}

		// An unparseable position falls back to 1.
		if ( !int.TryParse( RunCustomScriptSettings.Current.ScriptPosition[index], out _pos ) )
		{
			_pos = 1;
		}
	}

	/// <summary>
	/// Script name
	/// </summary>
	public string GetName()
	{
		return _name;
	}

	/// <summary>
	/// Script name
	/// </summary>
	public void SetName( string value )
	{
		_name = value;
	}

	/// <summary>
	/// Should we use external executor
	/// </summary>
	public bool GetExternal()
	{
		return _external;
	}

	/// <summary>
	/// Should we use external executor
	/// </summary>
	public void SetExternal( bool value )
	{
		_external = value;
	}

	/// <summary>
	/// Execute
	/// </summary>
	public bool GetRunScript()
	{
		return _execute;
	}

	/// <summary>
	/// Execute
	/// </summary>
	public void SetRunScript( bool value )
	{
		_execute = value;
	}

	/// <summary>
	/// SQL statement
	/// </summary>
	public string GetSql()
	{
		// Markers are replaced only on read, so _sql keeps the stored form.
		return this.ProcessExternalLineBreaks( _sql );
	}

	/// <summary>
	/// SQL statement
	/// </summary>
	public void SetSql( string value )
	{
		_sql = value;
	}

	/// <summary>
	/// Position
	/// </summary>
	public int GetPosition()
	{
		return _pos;
	}

	/// <summary>
	/// Position
	/// </summary>
	public void SetPosition( int value )
	{
		_pos = value;
	}

	/// <summary>
	/// Replaces stored line break markers with real line breaks
	/// </summary>
	private string ProcessExternalLineBreaks( string text )
	{
		text = text.Replace( StringLookup.fg( 62230 ), Environment.NewLine );
		return text;
	}

	/// <summary>
	/// Script name
	/// </summary>
	/// <returns>Name</returns>
	public override string ToString()
	{
		return _name;
	}
}
