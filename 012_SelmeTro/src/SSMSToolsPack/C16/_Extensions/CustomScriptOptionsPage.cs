/*
 * Runs a named custom SQL script if the feature is enabled: it builds the script setting,
 * substitutes each registered token into its SQL, then hands the result on. Token entries pair a
 * name with a raw value and an optional delegate that supplies the replacement text when asked.
 * The settings dialog uses the page's shared replacement text provider.
 */
using SSMSToolsPackFeatures.RunCustomScript;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;


[ComVisible(false)]
public partial class CustomScriptOptionsPage : Quadruple
{
    private ReplacementTextProvider replacementTextProvider;

    /// <summary>
    /// Shared by all instances and enumerated directly by ReplaceTokens, so it must be assigned
    /// before any script runs.
    /// </summary>
    internal static List<TokenEntry> ScriptEntries;

    public override ApplicationSettingsBase Settings
    {
        get
        {
            return RunCustomScriptSettings.Current;
        }
    }

    private void RunScript(string scriptName)
    {
        // When disabled, a message is shown and the script is neither built nor run.
        if (!RunCustomScriptSettings.Current.Enabled)
        {
            MessageBox.Show(Doublet.e, StringLookup.fh(48170), StringLookup.fh(48151), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        ScriptSetting script = new ScriptSetting(scriptName);
        this.ReplaceTokens(script);
        this.f(script);
    }

    private void ReplaceTokens(ScriptSetting script)
    {
        using (List<TokenEntry>.Enumerator enumerator = ScriptEntries.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                TokenEntry item = enumerator.Current;
                string text = item.GetValue();
                if (item.GetName() == StringLookup.fh(49127))
                {
                    text = text.Replace(StringLookup.fh(49150), StringLookup.fh(49088));
                }
                // Replacement is plain text on the token name, in list order, so a value
                // containing a later token's name gets replaced as well.
                script.SetScriptSql(script.GetScriptSql().Replace(item.GetName(), text));
            }
        }
    }

    private bool ShowSettings()
    {
        using (CustomScriptsDialog dialog = new CustomScriptsDialog(this.replacementTextProvider))
        {
            dialog.ShowDialog();
            this.a();
        }
        // The result comes from a stored integer, not from how the dialog was closed.
        return EmbeddedDataReader.GetInt(1) != 0;
    }

internal class TokenEntry
{
    private string name;
    private string rawValue;

    private TokenEntry.ValueProvider valueProvider;

    public TokenEntry(string name, string rawValue, TokenEntry.ValueProvider provider)
    {
        this.name = name;
        this.rawValue = rawValue;
        // Without a provider the field stays null and GetValue returns a fixed lookup string
        // instead.
        if (provider != null)
        {
            this.valueProvider = provider;
        }
    }

    public string GetValue()
    {
        if (this.valueProvider == null)
        {
            return StringLookup.fh(48987);
        }
        return this.valueProvider.Invoke();
    }

    public string GetName()
    {
        return this.name;
    }

    /// <summary>
    /// GetValue never reads the raw value; it is only returned here.
    /// </summary>
    public string GetRawValue()
    {
        return this.rawValue;
    }

    public delegate string ValueProvider();
}
}
