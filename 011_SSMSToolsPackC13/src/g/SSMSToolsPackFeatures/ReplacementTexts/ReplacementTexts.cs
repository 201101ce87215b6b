/*
 * Rewrites query text by substituting stored key/value replacement pairs and a few dynamic tags,
 * such as a timestamp or user name, line by line. LoadEntries builds the stored pairs from the
 * global settings and BuildDynamicList builds the tag table. Both must run before ReplaceTokens is
 * called while replacement is enabled, because ReplaceTokens reads both fields without a null
 * check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using System.Configuration;
using SSMSToolsPackFeatures.ReplacementTexts;
using System.Security.Principal;
using System.Runtime.InteropServices;

[ComVisible(false)]
public partial class ReplacementSettings: CaptureBase
{
	/// <summary>
	/// Maps a tag string to the function whose result replaces it; it is null until
	/// BuildDynamicList runs.
	/// </summary>
	private Dictionary<string, Func<string>> _dynamicObjects;
	private List<ReplacementEntry> _globalKeyValues;
	private int _lastident;

	static ReplacementSettings()
	{
		GlobalReplacementTextsSettings.Instance().Context[AppContext.ReplaceMaskReference.Key] = AppContext.ReplaceMaskReference.Value;
	}

	public override ApplicationSettingsBase Settings{
		get { return GlobalReplacementTextsSettings.Instance(); }
	}

	public override void ReloadSettings()
	{
		LoadEntries();
	}

	private bool ShowOptions()
	{
		using (var frm = new BindingCompleteHost(this))
		{
			frm.ShowDialog();
		}
		return true;
	}

	private void BuildDynamicList()
	{
		_dynamicObjects = new Dictionary<string, Func<string>>();

		// The tag keyed by Tag.CurrentHost.Value yields GetCurrentDate's timestamp, and the tag
		// keyed by Tag.CurrentDatabase.Value yields GetCurrentTime's.
		_dynamicObjects.Add(Tag.CurrentHost.Value, GetCurrentDate);
		_dynamicObjects.Add(Tag.CurrentDatabase.Value, GetCurrentTime);
		_dynamicObjects.Add(Tag.CurrentUsername.Value, GetWindowsUserName);
		_dynamicObjects.Add(Tag.CurrentLogin.Value, GetConnectionUserName);
	}

	public void LoadEntries()
	{
		_globalKeyValues = new List<ReplacementEntry>();

		// ReplacementKeys, ReplacementValues and ReplacementValueIsSQL are read as parallel lists
		// by the same index, so the second and third need at least as many items as the keys.
		for (var i = 0; i < GlobalReplacementTextsSettings.Instance().ReplacementKeys.Count; i++)
		{
			var currentEntry = new ReplacementEntry();

			currentEntry.Key = GlobalReplacementTextsSettings.Instance().ReplacementKeys[i];
			currentEntry.Value = GlobalReplacementTextsSettings.Instance().ReplacementValues[i];
			_globalKeyValues.Add(currentEntry);
			currentEntry.IsSql = Convert.ToBoolean(GlobalReplacementTextsSettings.Instance().ReplacementValueIsSQL[i]);

		}
	}

	internal string ReplaceTokens(string query,
		UIConnectionInfo currentUiConnectionInfo,
		Dictionary<string, string> incomingdictionary)
	{
		string result;

		if (!GlobalReplacementTextsSettings.Instance().Enabled)
			// if disabled, simply return the string unaltered
			result = query;
		else
		{
			if (incomingdictionary == null)
				incomingdictionary = new Dictionary<string, string>();


			// combine this dictionary with the global list
			var customReplacementsFromCurrentFile = incomingdictionary
				.Select(a => new ReplacementEntry {Key = a.Key, Value = a.Value}).ToList();
			// Global pairs come first, then the file's own pairs, and a key found in both is kept
			// twice.
			var replacementPairs = _globalKeyValues.Concat(customReplacementsFromCurrentFile).ToList();

			using (var sr = new StringReader(query))
			{
				var sb = new System.Text.StringBuilder();
				string ln;
				while ((ln = sr.ReadLine()) != null)
				{
					// The depth argument starts at zero for each line.
					ln = ReplaceQuerytextReplacements(ln, replacementPairs, currentUiConnectionInfo, 0);

					// check for dynamics
					foreach (var s in _dynamicObjects.Keys)
					{
						if (ln.Contains(s))
							ln = ln.Replace(s, _dynamicObjects[s]());
					}

					// Peek shows whether more text follows, so no newline is appended after the
					// last line. For example, "a\nb" becomes "a", a newline and "b", while "a\n"
					// becomes just "a". Each newline is written as Environment.NewLine.
					if (sr.Peek() >= 0)
						sb.AppendLine(ln);
					else
						sb.Append(ln);
				}

				result = sb.ToString();
			}
		}

		return result;
	}

	internal string ApplyReplacements(string query, UIConnectionInfo currentUiConnectionInfo)
	{
		return ReplaceTokens(query, currentUiConnectionInfo, new Dictionary<string, string>());
	}

	#region dynamic stuff
	internal string GetCurrentDate()
	{
		string toReturn;

		var dt = DateTime.Now;
		toReturn = dt.ToString("yyyy-MM-dd HH:mm:ss.ffff");

		return toReturn;
	}
	internal string GetCurrentTime()
	{
		string toReturn;

		var dt = DateTime.Now;
		toReturn = dt.ToString("HH:mm:ss.ffff");

		return toReturn;
	}

	internal string GetWindowsUserName()
	{
		string toReturn;

		toReturn = WindowsIdentity.GetCurrent().Name;

		return toReturn;
	}

	internal string GetConnectionUserName()
	{
		string toReturn;

		// Without connection info for the active window, this returns the literal "(Disconnected)"
		// in place of a user name.
		if (Explorer.Default.CurrentlyActiveWndConnectionInfo != null &&
			(Explorer.Default.CurrentlyActiveWndConnectionInfo.UIConnectionInfo != null))
			toReturn = Explorer.Default.CurrentlyActiveWndConnectionInfo.UIConnectionInfo.UserName;
		else
		{
			toReturn = "(Disconnected)";
		}

		return toReturn;
	}

	#endregion

	private class ReplacementEntry
	{
		public string Key;
		public string Value;
		public bool IsSql;
	}
}
