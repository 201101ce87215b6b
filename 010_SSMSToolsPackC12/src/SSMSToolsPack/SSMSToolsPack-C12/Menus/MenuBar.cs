/*
 * Adds a "Run Custom Script" feature to an add-in menu. When the feature setting is enabled,
 * script text becomes a ScriptItem, each name in the static Entries list is replaced in its SQL by
 * the text that entry resolves, and RestoreConnection is then called. InitMenuBar adds an edit
 * button whose click opens a GridForm dialog and then calls First. Entries is shared by all
 * instances and must be assigned before a script runs, since foreach over a null list throws.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.CommandBars;
using System.Collections.Generic;
using EnvDTE80;
using System.Runtime.InteropServices;
using SSMSToolsPackB12.SqlHelpers;
using SSMSToolsPackFeatures.RunCustomScript;
using ApplicationSettingsAwareAttribute = SSMSToolsPackB12.SqlHelpers.ApplicationSettingsAwareAttribute;

[ComVisible(false)]
public partial class CustomScriptCommands : Quad
{
    private ReplacementTextsPage _replacementTextsPage;

    [ApplicationSettingsAware]
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get { return RunCustomScriptSettings.Default; }
    }

    [ApplicationSettingsAware]
    private void RunCustomScriptWithDelayCheck(string scriptValue)
    {
        // When disabled, only an information box appears and no ScriptItem is built.
        if (!RunCustomScriptSettings.Default.Enabled)
        {
            MessageBox.Show(C12Link.OwnerWindow,
                    Constans.RunCustomScriptFeatureNotEnabled,
                    Constans.CustomScriptTitile,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            return;
        }

        var customScript = new ScriptItem(scriptValue);

        RunCustomScript(customScript);
        // Runs after substitution, so it sees the rewritten SQL.
        RestoreConnection(customScript);
    }

    [ApplicationSettingsAware]
    private void RunCustomScript(ScriptItem customScript)
    {
        // Entries are applied in list order on the already rewritten SQL, so a value containing a
        // later entry's name is replaced again.
        foreach (var replaceItem in Entries)
        {
            string replaceValue = replaceItem.ResolveText();

            // Only the current-database entry gets this extra rewrite of its resolved text.
            if (replaceItem.GetName() == Constans.CurrentDatabase)
                replaceValue = replaceValue.Replace(Constans.CurrentDatabaseSearchText, Constans.CurrentDatabaseReplaceText);

            // string.Replace is ordinal and case-sensitive and replaces every occurrence.
            customScript.SetScriptSql(customScript.GetScriptSql().Replace(replaceItem.GetName(), replaceValue));
        }
    }

    [ApplicationSettingsAware]
    private void InitMenuBar()
    {
        if (base.Addin.MenuManager.ItemMenu != null)
        {
            CommandBar customScriptMenuFM = base.Addin.MenuManager.Builder.FindPopup(base.Addin.MenuManager.ItemMenu, "Run Custom Script").CommandBar;
            Match2 editButton = base.Addin.MenuManager.Builder.CreateButton(vsCommandControlType.vsCommandControlTypeButton, "EditViewCustomScripts", "Edit/View Custom Scripts", "Edit/View Custom Scripts", 2, "");
            editButton.AttachTo(customScriptMenuFM);
            editButton.SetClickHandler(new Match2.ClickHandler(ShowCustomScriptMenuEditor));
        }
    }

    [ApplicationSettingsAware]
    private bool ShowCustomScriptMenuEditor()
    {
        using (var editor = new GridForm(_replacementTextsPage))
        {
            editor.ShowDialog();
            // Called after the dialog closes, whatever button closed it.
            First();
        }
        return true;
    }

    #region SCRIPTS
    internal static List<ScriptEntry> Entries;

    #endregion

    internal class ScriptEntry
    {
        private string _name;
        private string _replacement;
        private ScriptTextProvider _textProvider;

        [ApplicationSettingsAware]
        public ScriptEntry(string name, string replacement, ScriptTextProvider textProvider)
        {
            _name = name;
            _replacement = replacement;
            // A null provider leaves the field null, so ResolveText yields Constans.NoDatabase.
            if (textProvider != null)
                _textProvider = textProvider;
        }

        [ApplicationSettingsAware]
        public string ResolveText()
        {
            if (_textProvider == null)
                return Constans.NoDatabase;
            // The provider is invoked on every call; its result is not cached.
            return _textProvider();
        }

        [ApplicationSettingsAware]
        public string GetName()
        {
            return _name;
        }

        [ApplicationSettingsAware]
        public string GetReplacement()
        {
            return _replacement;
        }

        public delegate string ScriptTextProvider();
    }
}
