/*
 * Runs a named custom SQL script after filling in token values, and shows an options dialog for
 * the token settings. RunScript checks the feature's enabled flag, wraps the script name in a
 * C13PageCache, rewrites its SQL through ReplaceScriptVariables and then executes it. Token values
 * come from the static TokenReplacements list, which all instances share. Each TokenReplacement
 * pairs a token name with a stored value and an optional delegate that supplies its current value.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SSMSToolsPackFeatures.RunCustomScript;

[ComVisible(false)]
public partial class ScriptSettingsProvider : CaptureBase
{
    public override ApplicationSettingsBase Settings
    {
        get { return SSMSToolsPackFeatures.RunCustomScript.RunCustomScriptSettings.Default; }
    }

    /// <summary>
    /// Custom scripts key-value pairs
    /// </summary>
    internal class TokenReplacement
    {
        readonly string _key;
        readonly string _value;
        readonly ValueProvider _init;

        public TokenReplacement(string key, string value, ValueProvider init)
        {
            _key = key;
            _value = value;
            // When no delegate is passed, _init stays null, so Resolve falls back to the
            // no-active-file message.
            if (init != null)
            {
                _init = init;
            }
        }

        /// <summary>
        /// Returns value of the custom scripts variables
        /// </summary>
        /// <returns></returns>
        public string Resolve()
        {
            string result = _value;

            if (_init == null)
            {
                result = PopupStrings.RunCustomScriptNoCurrentFileActive;
            }
            else
            {
                result = _init.Invoke();
            }

            return result;
        }

        /// <summary>
        /// delegate to lazily initialize the value
        /// </summary>
        /// <returns></returns>
        public delegate string ValueProvider();

        public string GetName()
        {
            return _key;
        }

        public string GetStoredValue()
        {
            return _value;
        }
    }

    private ReplacementSettings _replacementSettings;
    /// <summary>
    /// Must be filled before RunScript runs, since ReplaceScriptVariables iterates it directly.
    /// </summary>
    internal static List<TokenReplacement> TokenReplacements;

    private void RunScript(string ScriptName)
    {
        // When the feature is disabled, a warning is shown and the script is never loaded.
        if (RunCustomScriptSettings.Default.Enabled == false)
        {
            MessageBox.Show(Explorer.MainWindow, RunCustomScriptStrings.RunCustomScriptFeatureDisabled,
                            StringsMessageBox.samMessageBox_Caption_Warning, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            return;
        }

        C13PageCache script = new C13PageCache(ScriptName);

        ReplaceScriptVariables(script);

        ExecuteScript(script);
    }

    /// <summary>
    /// Replaces every known variable in the script text with its current value
    /// </summary>
    /// <param name="script">The running script</param>
    private void ReplaceScriptVariables(C13PageCache script)
    {
        foreach (TokenReplacement keyVal in TokenReplacements)
        {
            string value = keyVal.Resolve();

            // Only this token has its slashes normalized, so "C:/a/b" becomes "C:\a\b".
            if (keyVal.GetName() == "PathVariable")
            {
                value = value.Replace("/", "\\");
            }

            // This is a case-sensitive replace of every occurrence, applied in list order, so a
            // value containing a later token's name is replaced again.
            script.SetScriptSql(script.GetScriptSql().Replace(keyVal.GetName(), value));
        }
    }

    /// <summary>
    /// Display the options window
    /// </summary>
    /// <returns></returns>
    private bool ShowOptions()
    {
        bool result;

        using (var ui = new GridHost(_replacementSettings))
        {
            ui.ShowDialog();

            // Called before the dialog is disposed, so command changes from the dialog take
            // effect. The method returns true however the dialog closes.
            RefreshCommands();
        }

        result = true;

        return result;
    }
}
