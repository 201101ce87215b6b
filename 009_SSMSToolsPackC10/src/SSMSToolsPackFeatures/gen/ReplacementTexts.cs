/*
 * Expands user-defined replacement keys and built-in placeholders inside a block of text, line by
 * line. Stored replacements come from the global settings through LoadReplacements, and their
 * values can contain other keys, which are expanded recursively. A value flagged as SQL is run
 * against the given connection, and its scalar result is used in place of the key. Placeholders
 * are filled last from delegates set up by RegisterPlaceholders, which must run before
 * ApplyReplacements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Principal;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Runtime.InteropServices;
using SSMSToolsPackFeatures.ReplacementTexts;


[ComVisible(false)]
public class PageCache : Twin
{
    private Dictionary<string, Func<string>> placeholderFunctions;
    private List<Replacement> replacements;
    private int maxDepth;

    /// <summary>
    /// Always hands back the shared settings singleton, the same source LoadReplacements reads
    /// from.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get
        {
            return GlobalReplacementTextsSettings.Instance();
        }
    }

    public override void Reload()
    {
        this.LoadReplacements();
    }

    /// <summary>
    /// Shows the editor dialog modally and disposes it once it closes; the result is always true.
    /// </summary>
    private bool ShowEditor()
    {
        using (GridDataHandlers dialog = new GridDataHandlers(this))
        {
            dialog.ShowDialog();
        }
        return true;
    }

    private void RegisterPlaceholders()
    {
        // The dictionary is rebuilt on each call, so calling this again does not throw on
        // duplicate keys.
        placeholderFunctions = new Dictionary<string, Func<string>>();
        placeholderFunctions.Add(StringLookup.fg(64292), new Func<string>(this.GetWindowsUserName));
        placeholderFunctions.Add(StringLookup.fg(64283), new Func<string>(this.GetCurrentTime));
        placeholderFunctions.Add(StringLookup.fg(64265), new Func<string>(this.GetConnectionUserName));
        placeholderFunctions.Add(StringLookup.fg(64380), new Func<string>(this.GetCurrentDate));
    }

    /// <summary>
    /// Reads the three settings lists in parallel by index; the key count sets the length, so the
    /// value and SQL-flag lists must be at least as long.
    /// </summary>
    public void LoadReplacements()
    {
        replacements = new List<Replacement>();
        for (int i = 0; i < GlobalReplacementTextsSettings.Instance().ReplacementKeys.Count; i++)
        {
            Replacement replacement = new Replacement();
            replacement.Key = GlobalReplacementTextsSettings.Instance().ReplacementKeys[i];
            replacement.Value = GlobalReplacementTextsSettings.Instance().ReplacementValues[i];
            replacement.IsSql = Convert.ToBoolean(GlobalReplacementTextsSettings.Instance().ReplacementValueIsSQL[i]);
            replacements.Add(replacement);
        }
    }

    /// <summary>
    /// Replaces each key found in the text with its value, first expanding any keys inside that
    /// value one level deeper, until depth passes maxDepth. For example, with A mapped to "x B" and
    /// B mapped to "y", the text "A" becomes "x y".
    /// </summary>
    private string ReplaceRecursive(string text, List<Replacement> replacementList, string connectionString, int depth)
    {
        if (depth > maxDepth)
        {
            return text;
        }

        // The matching keys are picked from the text as it was on entry, so a key that appears
        // only after an earlier substitution is not matched at this level.
        foreach (Replacement replacement in replacementList.Where(r => text.Contains(r.Key)).ToList())
        {
            string value = this.ReplaceRecursive(replacement.Value, replacementList, connectionString, depth + 1);
            if (replacement.IsSql)
            {
                try
                {
                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        SqlCommand command = new SqlCommand(value, connection);
                        connection.Open();
                        SqlTransaction transaction = connection.BeginTransaction((IsolationLevel)ResourceTables.IntAt(138));
                        command.Transaction = transaction;
                        object result = command.ExecuteScalar();
                        if (result != null)
                        {
                            value = result.ToString();
                        }
                        else
                        {
                            // A query with no result abandons the whole line and returns a fixed
                            // text instead.
                            return StringLookup.fg(64337);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On any failure the line becomes an error text that names the key and gives
                    // the exception message.
                    return string.Concat(StringLookup.fg(64431), replacement.Key, StringLookup.fg(64389), ex.Message);
                }
            }
            text = text.Replace(replacement.Key, value);
        }
        return text;
    }

    /// <summary>
    /// Returns the text unchanged when the feature is disabled in settings.
    /// </summary>
    internal string ApplyReplacements(string text, string connectionString, Dictionary<string, string> additionalReplacements)
    {
        if (!GlobalReplacementTextsSettings.Instance().Enabled)
        {
            return text;
        }

        if (additionalReplacements == null)
        {
            additionalReplacements = new Dictionary<string, string>();
        }

        // Extra pairs are never treated as SQL and come after the stored ones, so stored keys are
        // applied first.
        List<Replacement> additional = additionalReplacements.Select(kv => new Replacement { Key = kv.Key, Value = kv.Value }).ToList();
        List<Replacement> allReplacements = replacements.Concat(additional).ToList();

        using (StringReader reader = new StringReader(text))
        {
            StringBuilder builder = new StringBuilder();
            string line = null;
            while ((line = reader.ReadLine()) != null)
            {
                line = this.ReplaceRecursive(line, allReplacements, connectionString, 0);
                // Placeholders run after the replacements, so placeholder tokens produced by
                // replacement values or SQL results are filled too.
                foreach (string key in placeholderFunctions.Keys)
                {
                    if (line.Contains(key))
                    {
                        line = line.Replace(key, placeholderFunctions[key]());
                    }
                }

                // Line breaks are written between lines only, as Environment.NewLine. Empty input
                // yields an empty string.
                if (reader.Peek() >= 0)
                {
                    builder.AppendLine(line);
                }
                else
                {
                    builder.Append(line);
                }
            }
            return builder.ToString();
        }
    }

    internal string ReplaceText(string text, string connectionString)
    {
        return this.ApplyReplacements(text, connectionString, null);
    }

    internal string GetCurrentDate()
    {
        return DateTime.Now.ToString(StringLookup.fg(64399));
    }

    internal string GetCurrentTime()
    {
        return DateTime.Now.ToString(StringLookup.fg(64504));
    }

    internal string GetWindowsUserName()
    {
        return WindowsIdentity.GetCurrent().Name;
    }

    /// <summary>
    /// Falls back to a fixed text when no active window connection or its UI info is available.
    /// </summary>
    internal string GetConnectionUserName()
    {
        if (Tie.ConnectionManager.CurrentlyActiveWndConnectionInfo != null
            && Tie.ConnectionManager.CurrentlyActiveWndConnectionInfo.UIConnectionInfo != null)
        {
            return Tie.ConnectionManager.CurrentlyActiveWndConnectionInfo.UIConnectionInfo.UserName;
        }
        return StringLookup.fg(64487);
    }

    /// <summary>
    /// Key is matched as a case-sensitive literal substring.
    /// </summary>
    private class Replacement
    {
        public string Key;
        public string Value;
        public bool IsSql;
    }
}
