/*
 * Describes one custom script entry and fills it from the shared RunCustomScriptSettings.Settings
 * lists at the index of its name in ScriptNames. Construction applies defaults, then parses the
 * run flag, external flag, node value, SQL and position from those lists. A position is appended
 * to ScriptPosition when that list lacks one. Later reads and writes use only the fields held
 * here, and the SQL getter expands escaped newlines.
 */
using PostSharp.Reflection;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using SSMSToolsPackFeatures.RunCustomScript;

[ComVisible(false)]
internal sealed class ScriptItem
{
    private string _name;
    private string _script;
    private bool _external;
    private bool _runScript;
    private long _scriptPosition;
    private int _tabPScriptPositionosition;

    public ScriptItem(string value)
    {
        _name = string.Empty;
        _script = string.Empty;

        // When the name is absent from ScriptNames, these defaults remain: run enabled, not
        // external, empty SQL, position 0.
        _runScript = true;

        _name = value;

        AdjustCustomScriptBoostrapperPosition(RunCustomScriptSettings.Settings.ScriptNames.IndexOf(value));
    }

    private void AdjustCustomScriptBoostrapperPosition(int value)
    {
        try
        {
            // Every list checked here must hold an entry at the index, and the index must not be
            // negative, as it is when IndexOf misses the name.
            if ((0 <= value) &&
                (RunCustomScriptSettings.Settings.ScriptNames.Count > value) &&
                (RunCustomScriptSettings.Settings.RunScript.Count > value) &&
                (RunCustomScriptSettings.Settings.External.Count > value) &&
                (RunCustomScriptSettings.Settings.ScriptNodes.Count > value) &&
                (RunCustomScriptSettings.Settings.ScriptSQL.Count > value))
            {
                _name = RunCustomScriptSettings.Settings.ScriptNames[value];

                // A value that fails bool parsing leaves the script enabled.
                if (!bool.TryParse(RunCustomScriptSettings.Settings.RunScript[value], out _runScript))
                {
                    _runScript = true;
                }

                if (!bool.TryParse(RunCustomScriptSettings.Settings.External[value], out _external))
                {
                    _external = false;
                }

                if (!long.TryParse(RunCustomScriptSettings.Settings.ScriptNodes[value], out _scriptPosition))
                {
                    _scriptPosition = 0;
                }

                _script = RunCustomScriptSettings.Settings.ScriptSQL[value];

                // ScriptPosition is not bounds-checked above, so a new entry is added to the
                // shared list. It is the highest parsed position plus one, so "2" and "5" yield
                // "6", and no entries yields "1". Entries that fail parsing count as 0.
                if (value >= RunCustomScriptSettings.Settings.ScriptPosition.Count)
                {
                    var currentValue = RunCustomScriptSettings.Settings.ScriptPosition.OfType<string>().Select(a => { int result; int.TryParse(a, out result); return (result); }).ToList();
                    var maximum = 0;
                    if (0 < currentValue.Count)
                    {
                        maximum = currentValue.Max();
                    }
                    RunCustomScriptSettings.Settings.ScriptPosition.Add((maximum + 1).ToString());
                }
                if (!int.TryParse(RunCustomScriptSettings.Settings.ScriptPosition[value], out _tabPScriptPositionosition))
                {
                    // A stored position that fails parsing is read as 1.
                    _tabPScriptPositionosition = 1;
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
        return;
    }

    public string GetScriptName()
    {
        return _name;
    }

    public void SetScriptName(string value)
    {
        _name = value;
    }

    public bool GetExternal()
    {
        return _external;
    }

    public void SetExternal(bool value)
    {
        _external = value;
    }

    public bool GetRunScript()
    {
        return _runScript;
    }

    public void SetRunScript(bool value)
    {
        _runScript = value;
    }

    public string GetScriptSql()
    {
        // The literal backslash-n pairs in the stored SQL become Environment.NewLine here.
        // SetScriptSql stores text unchanged.
        return (ProcessDialogReplacementVariables(_script));
    }

    public void SetScriptSql(string value)
    {
        _script = value;
    }

    public override string ToString()
    {
        return _name;
    }

    public int GetPosition()
    {
        return _tabPScriptPositionosition;
    }

    public void SetPosition(int value)
    {
        _tabPScriptPositionosition = value;
    }

    private string ProcessDialogReplacementVariables(string source)
    {
        return (source.Replace(@"\n", Environment.NewLine));
    }
}
