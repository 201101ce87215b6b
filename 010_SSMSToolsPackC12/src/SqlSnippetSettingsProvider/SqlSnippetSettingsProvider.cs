/*
 * Keeps an in-memory table of SQL snippets parsed from an XML string held in the shared
 * SqlSnippetSettings singleton, and registers menu commands that open SnippetEditorDialog. Each
 * dialog entry point reloads the table unless the dialog was cancelled, so the table follows
 * whatever the dialog saved. SaveSnippets turns three parallel lists (shortcut, text, ignore-case)
 * into versioned XML when no versioned XML is stored. SaveSettingsToXml does the reverse only for
 * the duration of the base export, and LoadSettingsFromXml blanks the XML before the base import
 * so SaveSnippets can rebuild it from the imported lists.
 */
using Microsoft.VisualStudio.CommandBars;
using Microsoft.VisualStudio.TextManager.Interop;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using SSMSToolsPackFeatures.SqlSnippet;
using EnvDTE;
using EnvDTE80;
using System.Xml.Linq;
using System.Xml;

[ComVisible(false)]
public partial class SqlSnippetSettingsProvider : Quad
{
	/// <summary>
	/// Keyed by upper-cased snippet name. A name whose key already exists gets "_" plus its element
	/// index appended, so a second "sel" at index 3 is stored as "SEL_3".
	/// </summary>
	private Dictionary<string, ProfileOptions> snippets;
	private ReplacementTextsPage replacementTextsPage;

	static SqlSnippetSettingsProvider()
	{
		// Runs once per type, before any instance is used, and writes an entry into the
		// singleton's Context.
		SqlSnippetSettings.Instance().Context[StringTable.Get(1589)] = StringTable.Get(1599);
	}

	private void LoadSnippets()
	{
		// Rebuilt from scratch on every call, so snippets deleted in the dialog also disappear
		// here.
		snippets = new Dictionary<string, ProfileOptions>();
		int num = 0;
		XDocument xDocument = XDocument.Parse(SqlSnippetSettings.Instance().SqlSnippets);
		foreach (XElement item in xDocument.Root.Elements("ss"))
		{
			string text = item.Element("n").Value;
			string text2 = item.Element("lc").Value;
			// An empty snippet body falls back to the text "SNIPPET".
			if (text2 == string.Empty)
			{
				text2 = "SNIPPET";
			}
			// bool.Parse accepts only "true" or "false" in any letter case; any other value throws
			// and stops the load.
			bool ignoreCase = bool.Parse(item.Element("ic").Value);
			string plainTextBefore = item.Element("drag").Value;
			string key = text.ToUpper();
			if (snippets.ContainsKey(key))
			{
				snippets.Add(key + "_" + num, new ProfileOptions(text, text2, ignoreCase, plainTextBefore));
			}
			else
			{
				snippets.Add(key, new ProfileOptions(text, text2, ignoreCase, plainTextBefore));
			}
			num++;
		}
	}

	private void RegisterCommands()
	{
		if (base.Host.Menus.MenuBar != null)
		{
			Microsoft.VisualStudio.CommandBars.CommandBar editBar = base.Host.Menus.Commands.FindPopup(base.Host.Menus.MenuBar, "Edit").CommandBar;
			// The replace command goes on the Edit menu and runs ShowEditorForSelection.
			Match2 replaceCommand = base.Host.Menus.Commands.CreateButtonCommand(vsCommandControlType.vsCommandControlTypeButton, "MSSQLReplace", "Replace in Active Document", "&Replace_Text", 36, "");
			replaceCommand.AddToCommandBar(editBar);
			replaceCommand.AddClickHandler(new Match2.ClickHandler(ShowEditorForSelection));
			Match2 managerCommand = base.Host.Menus.Commands.CreateMenuCommand(vsCommandControlType.vsCommandControlTypeButton, "SQL &Snippet Manager...", "IDMSToolsPackData.SQLSnippetManager", "SQL&Snippet_Manager", 0, "", vsCommandStyle.vsCommandStyleText);
			managerCommand.AddClickHandler(new Match2.ClickHandler(ShowEditor));
			// Both Tools entries are appended after the menu's current last control, the manager
			// first and then import/export.
			managerCommand.AddControl(base.Host.Menus.ToolsMenu, base.Host.Menus.ToolsMenu.Controls.Count + 1, begin: true);
			Match2 importExportCommand = base.Host.Menus.Commands.CreateMenuCommand(vsCommandControlType.vsCommandControlTypeButton, "SQL SnippetImport/Export", "IDMSToolsPackData.ImportExportSQLSnippet", "SQL Snippet Import/Export", 0, "", vsCommandStyle.vsCommandStyleText);
			importExportCommand.AddClickHandler(new Match2.ClickHandler(ShowEditorForDocument));
			importExportCommand.AddControl(base.Host.Menus.ToolsMenu, base.Host.Menus.ToolsMenu.Controls.Count + 1, begin: false);
		}
	}

	public override ApplicationSettingsBase Settings
	{
		get
		{
			return SqlSnippetSettings.Instance();
		}
	}

	private bool BeforeActivate(IVsTextView view)
	{
		return base.Host.TextViews.OnBeforeActivate(view);
	}

	private bool AfterActivate(IVsTextView view)
	{
		return base.Host.TextViews.OnAfterActivate(view);
	}

	/// <summary>
	/// Newlines become "}", then any "\n" or "_" directly before a "}" is absorbed, and each "}"
	/// becomes a newline plus the indent with NUL characters removed. For example, "a\r\nb" with
	/// indent "  " becomes "a}b" and then "a\r\n  b".
	/// </summary>
	private string IndentLines(string text, string indent)
	{
		indent = System.Text.RegularExpressions.Regex.Replace(indent, "\0", "");
		text = text.Replace(Environment.NewLine, "}");
		text = text.Replace("\n}", "}");
		text = text.Replace("_}", "}");
		text = text.Replace("}", Environment.NewLine + indent);
		return text;
	}

	private bool ShowEditor()
	{
		using (SnippetEditorDialog dialog = new SnippetEditorDialog(base.Host, replacementTextsPage))
		{
			if (dialog.ShowDialog() != DialogResult.Cancel)
			{
				LoadSnippets();
			}
		}
		return true;
	}

	private bool ShowEditorForSelection()
	{
		TextDocument textDocument = C12Link.GetTextDocument(base.Host.Dte.ActiveWindow);
		// Needs a text document whose selection holds non-whitespace text; otherwise it returns
		// false and no dialog opens.
		if (textDocument != null && !string.IsNullOrWhiteSpace(textDocument.Selection.Text))
		{
			using (SnippetEditorDialog dialog = new SnippetEditorDialog(base.Host, replacementTextsPage))
			{
				// If the dialog rejects the selection, the user gets a warning and the method
				// returns false without showing the dialog.
				if (!dialog.TrySetReplaceText(textDocument.Selection.Text))
				{
					MessageBox.Show("Remove any whitespace before and after text selected.", "Replace Text", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
				if (dialog.ShowDialog() != DialogResult.Cancel)
				{
					LoadSnippets();
				}
			}
			return true;
		}
		return false;
	}

	private bool ShowEditorForDocument()
	{
		TextDocument textDocument = C12Link.GetTextDocument(base.Host.Dte.ActiveWindow);
		if (textDocument == null)
		{
			return false;
		}
		string text = string.Empty;
		// With no selection, the whole document is taken. The end line is passed as +1 so that the
		// last line is included.
		if (textDocument.Selection.Text == string.Empty)
		{
			EditPoint startPoint = textDocument.StartPoint.CreateEditPoint();
			EditPoint endPoint = textDocument.EndPoint.CreateEditPoint();
			text = startPoint.GetLines(startPoint.Line, endPoint.Line + 1);
		}
		else
		{
			text = textDocument.Selection.Text;
		}
		// An empty document gives nothing to export, so the method returns false.
		if (text == string.Empty)
		{
			return false;
		}
		using (SnippetEditorDialog dialog = new SnippetEditorDialog(base.Host, replacementTextsPage))
		{
			dialog.InitializeExport("Export Sql or Replace Text", text);
			if (dialog.ShowDialog() != DialogResult.Cancel)
			{
				LoadSnippets();
			}
		}
		return true;
	}

	public void SaveSnippets()
	{
		// Conversion runs only when the XML string is empty or its root lacks a version attribute,
		// so versioned XML is left unchanged.
		if (!(SqlSnippetSettings.Instance().SqlSnippets != "") || XDocument.Parse(SqlSnippetSettings.Instance().SqlSnippets).Root.Attribute("version") == null)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int count = SqlSnippetSettings.Instance().SqlSnippetShortCut.Count;
			// The version attribute is the current UTC time in ticks.
			stringBuilder.Append("<snippets version=\"").Append(DateTime.UtcNow.Ticks.ToString()).Append("\">");
			for (int i = 0; i < count; i++)
			{
				string text = SqlSnippetSettings.Instance().SqlSnippetShortCut[i];
				string defaultValue = "";
				// The text and ignore-case lists may be shorter than the shortcut list. With 3
				// shortcuts and 2 texts, the third snippet gets an empty body.
				if (SqlSnippetSettings.Instance().SqlSnippetText.Count > i)
				{
					defaultValue = SqlSnippetSettings.Instance().SqlSnippetText[i];
				}
				bool defaultValue2 = true;
				if (SqlSnippetSettings.Instance().SqlSnippetIgnoreCase.Count > i)
				{
					// The default is true, but a value that fails to parse makes TryParse output
					// false.
					bool.TryParse(SqlSnippetSettings.Instance().SqlSnippetIgnoreCase[i], out defaultValue2);
				}
				ProfileOptions options = new ProfileOptions(text, defaultValue, defaultValue2);
				stringBuilder.Append(options.ToXml());
			}
			stringBuilder.Append("</snippets>");
			SqlSnippetSettings.Instance().SqlSnippets = stringBuilder.ToString();
			// The lists are cleared and the settings saved, so the stored XML is the only copy
			// left.
			SqlSnippetSettings.Instance().SqlSnippetShortCut.Clear();
			SqlSnippetSettings.Instance().SqlSnippetIgnoreCase.Clear();
			SqlSnippetSettings.Instance().SqlSnippetText.Clear();
			SqlSnippetSettings.Instance().Save();
		}
	}

	public override void LoadSettingsFromXml(XmlDocument document)
	{
		// Blanking the XML forces SaveSnippets to convert the imported lists, unless the base
		// import itself stores versioned XML.
		SqlSnippetSettings.Instance().SqlSnippets = "";
		base.LoadSettingsFromXml(document);
		SaveSnippets();
	}

	public override void SaveSettingsToXml(XmlTextWriter writer)
	{
		// The lists are filled from the XML only so that the base writer can serialize them.
		SqlSnippetSettings.Instance().SqlSnippetShortCut.Clear();
		SqlSnippetSettings.Instance().SqlSnippetText.Clear();
		SqlSnippetSettings.Instance().SqlSnippetIgnoreCase.Clear();
		XDocument xDocument = XDocument.Parse(SqlSnippetSettings.Instance().SqlSnippets);
		foreach (XElement item in xDocument.Root.Elements("ss"))
		{
			string value = item.Element("lc").Value;
			string value2 = item.Element("n").Value;
			bool value3 = bool.Parse(item.Element("ic").Value);
			SqlSnippetSettings.Instance().SqlSnippetShortCut.Add(value2);
			SqlSnippetSettings.Instance().SqlSnippetText.Add(value);
			SqlSnippetSettings.Instance().SqlSnippetIgnoreCase.Add(value3.ToString());
		}
		base.SaveSettingsToXml(writer);
		// The lists are emptied again after export, which leaves the XML as the only stored copy.
		SqlSnippetSettings.Instance().SqlSnippetShortCut.Clear();
		SqlSnippetSettings.Instance().SqlSnippetIgnoreCase.Clear();
		SqlSnippetSettings.Instance().SqlSnippetText.Clear();
	}
}
