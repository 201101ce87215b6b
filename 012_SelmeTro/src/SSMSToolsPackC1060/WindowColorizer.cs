/*
 * Static helpers around query window coloring and captions. GetConnectionColor matches a
 * connection's server and database against the parallel lists in the window-coloring settings,
 * FindVisibleControlColor reads the back color of a visible group tab header, and ShouldFormatText
 * decides from two settings objects whether formatting features are switched on. The other members
 * pass their work to other types.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.Platform.WindowManagement;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.WindowColoring;
using System.Text.RegularExpressions;
using SSMSToolsPackFeatures.TextFormat;
using SSMSToolsPackFeatures.EdPlus;

internal sealed class WindowColorizer
{
	public static string ReadText()
	{
		return StringLookup.fh(9783);
	}

	public static bool IsConnectionNode(System.Windows.Forms.TreeNode node)
	{
		return (node is ObjectExplorerNode);
	}

	public static Color FindVisibleControlColor(Control control)
	{
		if (control == null)
		{
			return Color.Empty;
		}
		// Scans children from last to first, so the visible header with the highest index wins;
		// with no visible header the result is White, while a null control gives Empty.
		for (int i = control.Controls.Count - 1; i >= 0; i--)
		{
			if (control.Controls[i] is GroupTabHeader && control.Controls[i].Visible)
			{
				return ((GroupTabHeader)control.Controls[i]).GetBackColor();
			}
		}
		return Color.White;
	}

	public static Color GetConnectionColor(UIConnectionInfo connectionInfo)
	{
		if (connectionInfo == null || !WindowColoringSettings.a().Enabled)
		{
			return Color.Empty;
		}
		// Both names are upper-cased, so in the exact-match branch a stored key only matches if it
		// is upper case too.
		string serverName = connectionInfo.ServerName.ToUpper();
		string databaseName = UIConnectionInfoUtil.GetDatabaseName(connectionInfo).ToUpper();
		ThemeSpec match = null;
		int index = 0;
		// The settings lists are read by the same index, and ServerName.Count bounds the loop, so
		// the other lists need at least as many entries.
		while (index < WindowColoringSettings.a().ServerName.Count)
		{
			ThemeSpec spec = new ThemeSpec(WindowColoringSettings.a().ServerName[index], Convert.ToBoolean(WindowColoringSettings.a().StripIsRegex[index]), Convert.ToBoolean(WindowColoringSettings.a().ColoringEnabled[index]), 0, Color.FromArgb(Convert.ToInt32(WindowColoringSettings.a().StripColor[index])), "", Color.Empty);
			if (spec.IsVisible())
			{
				// Specs reporting IsLocked are matched by case-insensitive regular expression; all
				// others use exact string equality.
				if (spec.IsLocked())
				{
					if (Regex.IsMatch(serverName, spec.GetKey(), RegexOptions.IgnoreCase))
					{
						// An empty database value matches any database. Such a match is only
						// remembered and the scan goes on, while a match with a database value
						// stops it. Example: with rows (SRV1, "") and (SRV1, SALES), SRV1/SALES
						// picks the second row and SRV1/HR the first.
						if (Regex.IsMatch(databaseName, spec.GetValue(), RegexOptions.IgnoreCase) || spec.GetValue() == "")
						{
							match = spec;
							if (spec.GetValue() != "")
							{
								break;
							}
						}
					}
				}
				else if (serverName == spec.GetKey() && (databaseName == spec.GetValue() || spec.GetValue() == ""))
				{
					match = spec;
					if (spec.GetValue() != "")
					{
						break;
					}
				}
			}
			index++;
		}
		if (match != null)
		{
			return match.GetBackColor();
		}
		return Color.Empty;
	}

	public static bool ShouldFormatText()
	{
		if (TextFormatSettings.Default().Enabled && TextFormatSettings.Default().FormatDatabaseObjects)
		{
			return true;
		}
		else if (SelmeTroEdPlusSettings.GetInstance().Enabled)
		{
			// EnableExpandStar is numeric, and any value above zero counts as enabled.
			return (SelmeTroEdPlusSettings.GetInstance().EnableExpandStar > 0 || SelmeTroEdPlusSettings.GetInstance().EnableFindInOE);
		}
		else
		{
			return false;
		}
	}

	public static void SetFrameTitle(WindowFrame frame, string caption)
	{
		SettingsConnectionHost.SetWindowCaption(frame, caption);
	}
}
