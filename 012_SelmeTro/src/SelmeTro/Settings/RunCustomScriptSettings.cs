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

    public ScriptSetting(string name)
    {
        _scriptName = string.Empty;
        _scriptSQL = string.Empty;
        _runScript = true;
        _external = false;
        _location = 0L;
        _scriptPosition = 0;

        this._scriptName = name;
        var idx = RunCustomScriptSettings.a().ScriptNames.IndexOf(name);
        this.GetSettings(idx);
    }

    private void GetSettings(int index)
    {
        if (index < 0
            || RunCustomScriptSettings.a().ScriptNames.Count <= index
            || RunCustomScriptSettings.a().RunScript.Count <= index
            || RunCustomScriptSettings.a().External.Count <= index
            || RunCustomScriptSettings.a().ScriptNodes.Count <= index
            || RunCustomScriptSettings.a().ScriptSQL.Count <= index)
        {
            return;
        }

        this._scriptName = RunCustomScriptSettings.a().ScriptNames[index];

        if (!Boolean.TryParse(RunCustomScriptSettings.a().RunScript[index], out this._runScript))
        {
            this._runScript = true;
        }

        if (!Boolean.TryParse(RunCustomScriptSettings.a().External[index], out this._external))
        {
            this._external = false;
        }

        if (!Int64.TryParse(RunCustomScriptSettings.a().ScriptNodes[index], out this._location))
        {
            this._location = 0;
        }

        this._scriptSQL = RunCustomScriptSettings.a().ScriptSQL[index];
        if (index >= RunCustomScriptSettings.a().ScriptPosition.Count)
        {
            var max = RunCustomScriptSettings.a().ScriptPosition.OfType<string>()
                .Select(s => Int32.TryParse(s, out var n) ? n : 0).ToList();
            var m = 0;

            if (max.Count > 0)
            {
                m = max.Max();
            }

            RunCustomScriptSettings.a().ScriptPosition.Add((m + 1).ToString());
        }

        if (!Int32.TryParse(RunCustomScriptSettings.a().ScriptPosition[index], out this._scriptPosition))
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
