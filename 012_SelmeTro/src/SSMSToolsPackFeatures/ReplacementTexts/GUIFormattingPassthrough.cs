/*
 * Expands placeholder tokens in query text, line by line, using user-defined replacement entries
 * loaded from global settings, caller-supplied metadata pairs and built-in tokens that resolve to
 * the time or user names. PopulateStandardDict and LoadEntries fill the two fields that
 * ApplyReplacements reads, so both must run before it is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.ReplacementTexts;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class ReplacementTextProvider : Quadruple
{
	Dictionary<string, Func<string>> standardDict;
	List<ReplacementEntry> replacementText;

	static ReplacementTextProvider()
	{
		// Runs once, before any instance is used, so every settings read through this provider
		// carries this context value.
		GlobalReplacementTextsSettings.Instance().Context["source"] = "ssmstoolspackgui";
	}

	public override System.Configuration.ApplicationSettingsBase CurrentSettings
	{
		get { return GlobalReplacementTextsSettings.Instance(); }
	}

	public override void Reload()
	{
		LoadEntries();
	}

	bool ShowEditForm()
	{
		using (var settingForm = new ReplacementTextsForm(this))
		{
			settingForm.ShowDialog();
		}

		// Returns true whatever the dialog result is.
		return true;
	}

	void PopulateStandardDict()
	{
		standardDict = new Dictionary<string,Func<string>>();

		standardDict.Add("##TIMESTAMP##", GetCurrentDate);
		standardDict.Add("##DATETIME##", GetCurrentTime);
		standardDict.Add("##SPID##", GetWindowsUserName);
		standardDict.Add("##SQLUSER##", GetConnectionUserName);
	}

	public void LoadEntries()
	{
		replacementText = new List<ReplacementEntry>();
		// Values and SQL flags are read at the same index as keys, so those two settings lists
		// need at least as many items as ReplacementKeys.
		for (int i = 0; i < GlobalReplacementTextsSettings.Instance().ReplacementKeys.Count; i++)
		{
			var item = new ReplacementEntry();
			item.Key = GlobalReplacementTextsSettings.Instance().ReplacementKeys[i];
			replacementText.Add(item);
			item.Value = GlobalReplacementTextsSettings.Instance().ReplacementValues[i];
			item.IsSql = Convert.ToBoolean(GlobalReplacementTextsSettings.Instance().ReplacementValueIsSQL[i]);
		}
	}

	internal string ApplyReplacements(string input, Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo ci,
		Dictionary<string, string> metaDataDict)
	{
		var output = string.Empty;

		// When replacements are disabled, the input is returned unchanged.
		if (!GlobalReplacementTextsSettings.Instance().Enabled)
		{
			output = input;
		}
		else
		{
			if (metaDataDict == null)
			{
				metaDataDict = new Dictionary<string, string>();
			}

			// Metadata entries are placed after the stored entries and keep IsSql false.
			var metaDataTs = metaDataDict.Select(i => new ReplacementEntry { Key = i.Key, Value = i.Value }).ToList();
			var replacementTextsWithMeta = replacementText.Concat(metaDataTs).ToList();

			// A trailing newline makes the last line read like the others; it is never written
			// back.
			if (!(input.EndsWith("\r\n") || input.EndsWith("\n") || input.EndsWith(System.Environment.NewLine)))
			{
				input += System.Environment.NewLine;
			}

			//Process the stream by line
			using (var sr = new StringReader(input))
			{
				var sb = new StringBuilder();
				string nextLine = null;
				while ((nextLine = sr.ReadLine()) != null)
				{
					nextLine = Format(nextLine, replacementTextsWithMeta, ci, 0);

					// Built-in tokens are resolved after the other replacements and evaluated
					// again for each line, so a timestamp can differ between lines.
					foreach (var key in standardDict.Keys)
					{
						if (nextLine.Contains(key))
						{
							nextLine = nextLine.Replace(key, standardDict[key]());
						}
					}

					// Every line but the last gets Environment.NewLine, so "x\ny" is returned as
					// "x", NewLine, "y", and a single trailing line break in the input is dropped.
					if (sr.Peek() >= 0) sb.AppendLine(nextLine);
					else sb.Append(nextLine);
				}

				output = sb.ToString();
			}
		}

		return output;
	}

	internal string ApplyDefaultReplacements(string input, Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo ci)
	{
		return ApplyReplacements(input, ci, new Dictionary<string, string>());
	}

	internal string GetCurrentDate()
	{
		DateTime now = System.DateTime.Now;
		return now.ToString("yyyy-MM-dd HH:mm:ss");
	}

	internal string GetCurrentTime()
	{
		DateTime now = System.DateTime.Now;
		return now.ToString("yyMMdd_HHmm");
	}

	internal string GetWindowsUserName()
	{
		return System.Security.Principal.WindowsIdentity.GetCurrent().Name;
	}

	internal string GetConnectionUserName()
	{
		// Falls back to "(UNKNOWN)" when there is no active window connection or it has no UI
		// connection info.
		if (global::Doublet.ScriptEditorService.CurrentlyActiveWndConnectionInfo != null &&
			global::Doublet.ScriptEditorService.CurrentlyActiveWndConnectionInfo.UIConnectionInfo != null)
			return global::Doublet.ScriptEditorService.CurrentlyActiveWndConnectionInfo.UIConnectionInfo.UserName;
		else
			return "(UNKNOWN)";
	}

	private class ReplacementEntry
	{
		public string Key;
		public string Value;
		public bool IsSql;
	}
}
