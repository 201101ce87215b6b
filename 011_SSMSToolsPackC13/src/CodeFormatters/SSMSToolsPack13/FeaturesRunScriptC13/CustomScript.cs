using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using PostSharp.Patterns.Diagnostics;
using SSMSToolsPackFeatures.RunCustomScript;

/// <summary>
/// Contains single definition of custom script
/// </summary>
[NotLogged]
[ComVisible( false )]
internal sealed class C13PageCache
{
    /// <summary>
    /// Custom script name
    /// </summary>
    private string _scriptName;

    /// <summary>
    /// SQL for script to execute
    /// </summary>
    private string _scriptSql;

    /// <summary>
    /// Flag to enable/disable script execution
    /// </summary>
    private bool _enabled;

    /// <summary>
    /// Run SQL script from .sql file
    /// </summary>
    private bool _runExternalScriptFile;

    /// <summary>
    /// Custom script unique identifier
    /// </summary>
    private long _scriptId;

    /// <summary>
    /// Position on which item should be displayed
    /// </summary>
    private int _scriptPosition;

    /// <summary>
    /// Initializes a new instance of the C13PageCache class
    /// </summary>
    public C13PageCache( string scriptName )
    {
        _scriptName = string.Empty;
        _scriptSql = string.Empty;
        _enabled = true;
        _scriptName = scriptName;
        // IndexOf returns -1 when the name is not in the settings. In that case Initialize loads
        // nothing, so the script stays enabled, internal, with empty SQL, id 0 and position 0.
        int itemIndex = RunCustomScriptSettings.Current.ScriptNames.IndexOf( scriptName );
        Initialize( itemIndex );
    }

    /// <summary>
    /// Initializes script from settings
    /// </summary>
    /// <param name="itemIndex">Item index in list</param>
    private void Initialize( int itemIndex )
    {
        int position = 0;
        // The settings keep one entry per script at the same index across parallel lists. A script
        // is loaded only when every list reaches the index. ScriptPosition is left out because a
        // missing entry is appended below.
        if (itemIndex >= 0
            && RunCustomScriptSettings.Current.ScriptNames.Count > itemIndex
            && RunCustomScriptSettings.Current.RunScript.Count > itemIndex
            && RunCustomScriptSettings.Current.External.Count > itemIndex
            && RunCustomScriptSettings.Current.ScriptNodes.Count > itemIndex
            && RunCustomScriptSettings.Current.ScriptSQL.Count > itemIndex)
        {
            _scriptName = RunCustomScriptSettings.Current.ScriptNames[itemIndex];

            // A failed TryParse writes false, so a missing or malformed flag is reset to true and
            // the script stays enabled.
            if (!bool.TryParse(
                RunCustomScriptSettings.Current.RunScript[itemIndex],
                out _enabled ) )
            {
                _enabled = true;
            }

            if (!bool.TryParse(
                RunCustomScriptSettings.Current.External[itemIndex],
                out _runExternalScriptFile ) )
            {
                _runExternalScriptFile = false;
            }

            if (!long.TryParse(
                RunCustomScriptSettings.Current.ScriptNodes[itemIndex],
                out _scriptId ) )
            {
                _scriptId = 0;
            }

            _scriptSql = RunCustomScriptSettings.Current.ScriptSQL[itemIndex];

            // Settings without a position for this script get one after the current highest.
            // Entries that fail to parse count as 0. For example, "1", "3", "x" gives max 3, so
            // "4" is appended. With no entries at all, "1" is appended. This changes the shared
            // settings.
            if (RunCustomScriptSettings.Current.ScriptPosition.Count <= itemIndex)
            {
                List<int> scriptPositions = RunCustomScriptSettings.Current.ScriptPosition.OfType<string>().Select(
                    x =>
                        {
                            int value;
                            int.TryParse(x, out value);
                            return value;
                        } ).ToList();
                position = 0;
                if (scriptPositions.Count > 0)
                {
                    position = scriptPositions.Max();
                }

                RunCustomScriptSettings.Current.ScriptPosition.Add( ( position + 1 ).ToString() );
            }

            // A malformed stored position falls back to 1.
            if (!int.TryParse(
                RunCustomScriptSettings.Current.ScriptPosition[itemIndex],
                out _scriptPosition ) )
            {
                _scriptPosition = 1;
            }
        }
    }

    /// <summary>
    /// Return scriptName
    /// </summary>
    /// <returns>Script name</returns>
    public string GetEntryName()
    {
        return _scriptName;
    }

    /// <summary>
    /// Set script name
    /// </summary>
    /// <param name="scriptName">New script name</param>
    public void SetEntryName(string scriptName)
    {
        _scriptName = scriptName;
    }

    /// <summary>
    /// Get if script should be executed from external file
    /// </summary>
    /// <returns>True if script should be executed from external file</returns>
    public bool GetIsExternal()
    {
        return _runExternalScriptFile;
    }

    /// <summary>
    /// Set if script should be executed from external file
    /// </summary>
    /// <param name="enabled">True if script should be executed from external file</param>
    public void SetIsExternal( bool enabled )
    {
        _runExternalScriptFile = enabled;
    }

    /// <summary>
    /// Get run script flag
    /// </summary>
    /// <returns>True if script should be executed</returns>
    public bool GetRunScript()
    {
        return _enabled;
    }

    /// <summary>
    /// Set script flag to run flag of script
    /// </summary>
    /// <param name="enabled">True if script should be executed</param>
    public void SetRunScript( bool enabled )
    {
        _enabled = enabled;
    }

    /// <summary>
    /// Get SQL to execute
    /// </summary>
    /// <returns>SQL to execute</returns>
    public string GetScriptSql()
    {
        // _scriptSql is returned normalized, but the field keeps its stored form, so the
        // replacement runs on every call.
        return RunSQLToExecute( _scriptSql );
    }

    /// <summary>
    /// Set SQL of script to execute
    /// </summary>
    /// <param name="scriptSQL">SQL of script to execute</param>
    public void SetScriptSql( string scriptSQL )
    {
        _scriptSql = scriptSQL;
    }

    /// <summary>
    /// Returns script position
    /// </summary>
    /// <returns>Script position</returns>
    public int GetPosition()
    {
        return _scriptPosition;
    }

    /// <summary>
    /// Set script position
    /// </summary>
    /// <param name="position">Script position</param>
    public void SetPosition(int position)
    {
        _scriptPosition = position;
    }

    /// <summary>
    /// Normalizes line breaks in SQL
    /// </summary>
    /// <param name="sql">SQL to normalize</param>
    /// <returns>SQL to be executed</returns>
    private string RunSQLToExecute(string sql)
    {
        // Each doubled Constants.CR becomes one Environment.NewLine. The sql must not be null,
        // because Replace is called on it.
        sql = sql.Replace( $"{Constants.CR}{Constants.CR}", Environment.NewLine );

        return sql;
    }

    /// <summary>
    /// Get string representation of custom script
    /// </summary>
    /// <returns>String representation of custom script</returns>
    public override string ToString()
    {
        return _scriptName;
    }
}
