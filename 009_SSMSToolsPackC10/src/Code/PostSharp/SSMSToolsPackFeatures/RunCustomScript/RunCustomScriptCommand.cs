/*
 * Runs a stored SQL script when its command executes. The script is skipped with a warning if the
 * feature's enabled setting is off; otherwise a ScriptEntry is built from the command parameter,
 * every placeholder in the static Commands list is replaced by its provider's value, and the
 * result is run. A Tools menu button opens a dialog for managing scripts, and GetFirst is called
 * once that dialog closes. Commands is static, so it is shared by all instances and must be filled
 * before UpdateScript runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackB.Aspects;
using System.Collections.Generic;
using SSMSToolsPackFeatures.RunCustomScript;
using Properties = SSMSToolsPackFeatures.Properties;

/// <summary>
/// Add-In command supporting the Run Custom Script feature of the Add-In.
/// </summary>
[ComVisible(false)]
public partial class CustomScriptManager : Twin
{
	private PageCache pageCache;

	internal static List<ScriptPlaceholder> Commands;

	public override System.Configuration.ApplicationSettingsBase Settings
	{
		[SafeRun]
		get
		{
			return RunCustomScriptSettings.Default;
		}
	}

	/// <summary>
	/// Fills in the placeholders of the script and runs it when the command is executed.
	/// </summary>
	/// <param name="param">Specifies the script that will be invoked.</param>
	[SafeRun]
	private void ExecuteCommand(string param)
	{
		// When disabled, only the warning is shown; no entry is built or run.
		if(!RunCustomScriptSettings.Default.Enabled)
		{
			MessageBox.Show(
				Tie.Owner,
				Properties.Resources.ExtensionNameFull,
				Properties.Resources.RunCustomScriptMenuText + " " + Properties.Resources.NotEnabledMessage,
				MessageBoxButtons.OK,
				MessageBoxIcon.Warning);

			return;
		}

		ScriptEntry entry = new ScriptEntry(param);

		// Substitution must precede RunScript so the executed SQL holds values rather than
		// placeholder tokens.
		this.UpdateScript(entry);
		this.RunScript(entry);
	}

	[SafeRun]
	private void UpdateScript(ScriptEntry entry)
	{
		// Placeholders are applied in list order, so a value containing a later placeholder's
		// token gets replaced again in that later pass.
		foreach (ScriptPlaceholder placeholder in Commands)
		{
			string script = placeholder.GetValue();

			// The current query window argument gets its special replacement.
			if (placeholder.GetPlaceholder() == Properties.Resources.RunCustomScriptSpecialArgumentCurrentQueryWindow)
			{
				// The special token is swapped out of the provider's value first, so the special
				// token does not end up in the SQL unchanged.
				script = script.Replace(Properties.Resources.RunCustomScriptSpecialArgumentCurrentQueryWindow, Properties.Resources.RunCustomScriptSpecialArgumentCurrentQueryWindowReplacement);
			}

			// Replace swaps every occurrence; for example, SQL with token T twice and a value of
			// "master" yields "master" in both spots.
			entry.SetSql(entry.GetSql().Replace(placeholder.GetPlaceholder(), script));
		}
	}

	[SafeRun]
	private void AddMenuCommand()
	{
		// Without a menu bar the button is never created, so the management dialog is unreachable
		// from the menu.
		if (base.AddIn.Context.MenuBar != null)
		{
			CommandBar commandBar = base.AddIn.Context.CommandHelper.GetPopup(base.AddIn.Context.MenuBar, "Tools").CommandBar;
			Binding binding = base.AddIn.Context.CommandHelper.CreateCommand(
				vsCommandControlType.vsCommandControlTypeButton,
				"ManageCustomScripts",
				Properties.Resources.RunCustomScriptMenuText,
				"Manage custom scripts",
				1,
				"");
			binding.AddControl(commandBar);
			binding.SetHandler(new Binding.ClickHandler(this.ManageScripts));
		}
	}

	[SafeRun]
	private bool ManageScripts()
	{
		using (GridViewHandlers manageScriptsForm = new GridViewHandlers(this.pageCache))
		{
			manageScriptsForm.ShowDialog();
			// Runs after the dialog closes, whatever the dialog's result.
			this.GetFirst();
		}

		return true;
	}

	internal class ScriptPlaceholder
	{
		private string placeholder;
		private string defaultValue;
		private ScriptPlaceholder.ValueProvider valueProvider;

		[SafeRun]
		public ScriptPlaceholder(string placeholder, string defaultValue, ScriptPlaceholder.ValueProvider valueProvider)
		{
			this.placeholder = placeholder;
			this.defaultValue = defaultValue;
			// A null provider leaves the field null, so GetValue returns the uninitialized
			// resource text instead of calling a delegate.
			if (valueProvider != null)
			{
				this.valueProvider = valueProvider;
			}
		}

		[SafeRun]
		public string GetValue()
		{
			if (this.valueProvider == null)
			{
				return Properties.Resources.RunCustomScriptBattledroidUninitialized;
			}

			return this.valueProvider();
		}

		[SafeRun]
		public string GetPlaceholder()
		{
			return this.placeholder;
		}

		[SafeRun]
		public string GetDefaultValue()
		{
			return this.defaultValue;
		}

		public delegate string ValueProvider();
	}
}
