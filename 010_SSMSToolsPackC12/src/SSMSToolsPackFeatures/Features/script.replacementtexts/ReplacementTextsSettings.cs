/*
 * Substitutes tokens in script text for a settings page. LoadEntries copies the saved keys, values
 * and SQL flags from the shared GlobalReplacementTextsSettings singleton into a list of entries.
 * BindConstantTypeReplacements maps fixed tokens to methods that produce their values on demand.
 * ReplaceTokens then walks the text line by line. It passes each line, with the saved and per-call
 * entries, to BuildReplacementValue and then swaps in the fixed tokens, so both setup methods must
 * run before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using System.IO;
using System.Windows.Forms;
using SSMSToolsPackFeatures.ReplacementTexts;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class ReplacementTextsPage : Quad
{
    /// <summary>
    /// Maps each token to its producer, so a value is computed only when its token appears in a
    /// line and date and time reflect the moment of replacement.
    /// </summary>
    private Dictionary<string, Func<string>> _constantTypeReplacements;
    private List<ReplacementEntry> _savedReplacements;
    private int _index;

    /// <summary>
    /// Runs once before first use of the type, writing a fixed entry into the singleton's settings
    /// context.
    /// </summary>
    static ReplacementTextsPage()
    {
        GlobalReplacementTextsSettings.Instance().Context["ContextKey"] = "ContextValue";
    }

    public override System.Configuration.ApplicationSettingsBase CurrentSettings
    {
        get
        {
            return GlobalReplacementTextsSettings.Instance();
        }
    }

    public override void Reload()
    {
        this.LoadEntries();
    }

    /// <summary>
    /// Returns true whatever the outcome of the dialog.
    /// </summary>
    private bool Save()
    {
        using (GridTarget control = new GridTarget(this))
        {
            control.ShowDialog();
        }

        return true;
    }

    void BindConstantTypeReplacements()
    {
        _constantTypeReplacements = new Dictionary<string, Func<string>>();

        _constantTypeReplacements.Add("{{DATE}}", this.FormatCurrentDate);

        _constantTypeReplacements.Add("{{TIME}}", this.FormatCurrentTime);

        _constantTypeReplacements.Add("{{MY_USERNAME}}", this.GetWindowsUserName);

        _constantTypeReplacements.Add("{{SQL_USERNAME}}", this.GetConnectionUserName);
    }

    public void LoadEntries()
    {
        _savedReplacements = new List<ReplacementEntry>();
        // The three setting collections are read as parallel lists indexed by key position, so the
        // values and SQL flags need at least as many items as the keys.
        for (int i = 0; i < GlobalReplacementTextsSettings.Instance().ReplacementKeys.Count; i++)
        {
            ReplacementEntry rp = new ReplacementEntry();
            rp.IsSql = Convert.ToBoolean(GlobalReplacementTextsSettings.Instance().ReplacementValueIsSQL[i]);
            rp.Value = GlobalReplacementTextsSettings.Instance().ReplacementValues[i];
            rp.Key = GlobalReplacementTextsSettings.Instance().ReplacementKeys[i];

            _savedReplacements.Add(rp);
        }
    }

    internal string ReplaceTokens(string textToReplace, UIConnectionInfo connectionInfo, Dictionary<string, string> placeholders)
    {
        if (!GlobalReplacementTextsSettings.Instance().Enabled)
        {
            return textToReplace;
        }
        // A null map is treated as having no per-call placeholders.
        if (placeholders == null)
        {
            placeholders = new Dictionary<string, string>();
        }
        // Per-call placeholders get IsSql false and follow the saved entries in the merged list.
        List<ReplacementEntry> tempReplacements = placeholders.Select(ph => new ReplacementEntry() { Key = ph.Key, Value = ph.Value }).ToList();
        List<ReplacementEntry> allReplacements = _savedReplacements.Concat(tempReplacements).ToList();

        using (StringReader reader = new StringReader(textToReplace))
        {
            StringBuilder result = new StringBuilder();
            string line = null;
            while ((line = reader.ReadLine()) != null)
            {
                line = BuildReplacementValue(line, allReplacements, connectionInfo, 0);
                // Constant tokens are applied after BuildReplacementValue, so they also replace
                // occurrences present in its output.
                foreach (var constant in _constantTypeReplacements.Keys)
                {
                    if (line.Contains(constant))
                    {
                        line = line.Replace(constant, _constantTypeReplacements[constant]());
                    }
                }
                // A line break is added only when more text follows, so "a\nb\n" yields "a",
                // Environment.NewLine, "b": the trailing break is dropped and the breaks are
                // normalised. Empty input yields an empty string.
                if (reader.Peek() >= 0)
                {
                    result.AppendLine(line);
                }
                else
                {
                    result.Append(line);
                }
            }

            return result.ToString();
        }
    }

    internal string ReplaceAllTokens(string textToReplace, UIConnectionInfo connectionInfo)
    {
        // Same as ReplaceTokens with no per-call placeholders.
        return ReplaceTokens(textToReplace, connectionInfo, new Dictionary<string, string>());
    }

    internal string FormatCurrentDate()
    {
        DateTime currentDate = DateTime.Now;
        return currentDate.ToString("yyyy-MM-dd");
    }

    internal string FormatCurrentTime()
    {
        DateTime currentTime = DateTime.Now;
        // Uses the 24-hour clock with milliseconds, for example 14:05:09.123.
        return currentTime.ToString("HH:mm:ss.fff");
    }

    internal string GetWindowsUserName()
    {
        return System.Security.Principal.WindowsIdentity.GetCurrent().Name;
    }

    internal string GetConnectionUserName()
    {
        // Reads C12Link.d.CurrentlyActiveWndConnectionInfo rather than the connectionInfo passed
        // to ReplaceTokens, and yields an empty string when either level is null.
        if (C12Link.d.CurrentlyActiveWndConnectionInfo != null && C12Link.d.CurrentlyActiveWndConnectionInfo.UIConnectionInfo != null)
        {
            return C12Link.d.CurrentlyActiveWndConnectionInfo.UIConnectionInfo.UserName;
        }
        return "";
    }

    /// <summary>
    /// Holds one key and value pair; only saved entries carry an IsSql flag read from settings.
    /// </summary>
    private class ReplacementEntry
    {
        public string Key;
        public string Value;
        public bool IsSql;
    }
}
