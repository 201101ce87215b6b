/*
 * Wraps one custom script's settings, read by name from parallel string lists in
 * RunCustomScriptSettings.Current. The constructor finds the name's index in ScriptNames, and
 * GetSettings parses the entries at that index into typed fields. Values that fail to parse fall
 * back to defaults, and an unknown name or an out-of-range index keeps every default. Reading may
 * append to the shared ScriptPosition list, while the setters change only this object's fields.
 */
using System;
using System.Linq;
using SSMSToolsPackFeatures.RunCustomScript;

[System.Runtime.InteropServices.ComVisible(false)]
internal sealed class ScriptSetting
{
    private string _scriptName;
    private string _scriptSQL;
    private bool _runScript;
    private bool _external;
    private long _location;
    private int _scriptPosition;

    /// <summary>
    /// Defaults are set first so they survive a failed lookup; IndexOf gives -1 for an unknown
    /// name, which GetSettings rejects.
    /// </summary>
    public ScriptSetting(string name)
    {
        _scriptName = string.Empty;
        _scriptSQL = string.Empty;
        _runScript = true;
        _external = false;
        _location = 0L;
        _scriptPosition = 0;

        this._scriptName = name;
        var idx = RunCustomScriptSettings.Current.ScriptNames.IndexOf(name);
        this.GetSettings(idx);
    }

    private void GetSettings(int index)
    {
        // Each of these five parallel lists must hold the index; ScriptPosition is not checked
        // here because it is padded below.
        if (index < 0
            || RunCustomScriptSettings.Current.ScriptNames.Count <= index
            || RunCustomScriptSettings.Current.RunScript.Count <= index
            || RunCustomScriptSettings.Current.External.Count <= index
            || RunCustomScriptSettings.Current.ScriptNodes.Count <= index
            || RunCustomScriptSettings.Current.ScriptSQL.Count <= index)
        {
            return;
        }

        this._scriptName = RunCustomScriptSettings.Current.ScriptNames[index];

        if (!Boolean.TryParse(RunCustomScriptSettings.Current.RunScript[index], out this._runScript))
        {
            this._runScript = true;
        }

        if (!Boolean.TryParse(RunCustomScriptSettings.Current.External[index], out this._external))
        {
            this._external = false;
        }

        if (!Int64.TryParse(RunCustomScriptSettings.Current.ScriptNodes[index], out this._location))
        {
            this._location = 0;
        }

        this._scriptSQL = RunCustomScriptSettings.Current.ScriptSQL[index];
        // Pads the shared ScriptPosition list up to the index, each new entry one above the
        // current largest value, with unparsable entries counted as 0. With ["1","3"] and index 3,
        // it appends "4" and then "5".
        while (index >= RunCustomScriptSettings.Current.ScriptPosition.Count)
        {
            var max = RunCustomScriptSettings.Current.ScriptPosition.OfType<string>()
                .Select(s => Int32.TryParse(s, out var n) ? n : 0).ToList();
            var m = 0;

            if (max.Count > 0)
            {
                m = max.Max();
            }

            RunCustomScriptSettings.Current.ScriptPosition.Add((m + 1).ToString());
        }

        if (!Int32.TryParse(RunCustomScriptSettings.Current.ScriptPosition[index], out this._scriptPosition))
        {
            this._scriptPosition = 1;
        }
    }

    public string GetScriptName()
    {
        return this._scriptName;
    }

    public void SetScriptName(string value)
    {
        this._scriptName = value;
    }

    public bool GetRunScript()
    {
        return this._runScript;
    }

    public void SetRunScript(bool value)
    {
        this._runScript = value;
    }

    public bool IsExternal()
    {
        return this._external;
    }

    public void SetExternal(bool value)
    {
        this._external = value;
    }

    public string GetScriptSql()
    {
        return this.ConvertSetting(this._scriptSQL);
    }

    public void SetScriptSql(string value)
    {
        this._scriptSQL = value;
    }

    public int GetPosition()
    {
        return this._scriptPosition;
    }

    public void SetPosition(int value)
    {
        this._scriptPosition = value;
    }

    /// <summary>
    /// Turns each literal two-character \n in the stored SQL into a real line break.
    /// </summary>
    private string ConvertSetting(string value)
    {
        value = value.Replace(@"\n", Environment.NewLine);
        return value;
    }

    public override string ToString()
    {
        return this._scriptName;
    }
}
