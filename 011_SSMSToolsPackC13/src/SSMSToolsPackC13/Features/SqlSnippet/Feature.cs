/*
 * Keeps SQL snippets as one XML string in a settings singleton and loads them into an in-memory
 * dictionary keyed by the upper-cased shortcut. Editor dialogs can start empty, from the selected
 * text, or from the whole active document, and each reloads the dictionary unless it is cancelled.
 * SaveSnippets converts parallel shortcut, text and ignore-case lists into that XML string, then
 * clears the lists. ReadSnippetSettings refills the lists from the XML only while the base class
 * writes them out. Several methods swallow every exception.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using EnvDTE;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlSnippet;

[ComVisible(false)]
public partial class SqlSnippetOptionsPage : CaptureBase
{
	/// <summary>
	/// Upper-cased keys make lookups case-insensitive; a repeated shortcut is kept under a suffixed
	/// key instead of being dropped.
	/// </summary>
	private Dictionary<string, ConfigEntry> snippets;

	private ReplacementSettings replacementSettings;

	/// <summary>
	/// Runs once per type, before any instance is used, to set one context entry on the shared
	/// settings.
	/// </summary>
	static SqlSnippetOptionsPage()
	{
		SqlSnippetSettings.GetInstance().Context[StringTable.fh(27311)] = StringTable.fh(27321);
	}

	/// <summary>
	/// Rebuilds the dictionary from scratch. Nothing is caught here, so malformed XML, a missing
	/// child element or a flag that is not a boolean throws to the caller.
	/// </summary>
	private void LoadSnippets()
	{
		snippets = new Dictionary<string, ConfigEntry>();
		XDocument xDocument = XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets);
		int num = 0;
		foreach (XElement current in xDocument.Root.Elements(StringTable.fh(27373)))
		{
			string shortCut = current.Element(StringTable.fh(27381)).Value;
			string text = current.Element(StringTable.fh(27141)).Value;
			// An empty snippet text is replaced by a fixed default string.
			if (text == "")
			{
				text = StringTable.fh(27153);
			}
			bool flag = bool.Parse(current.Element(StringTable.fh(27175)).Value);
			string description = current.Element(StringTable.fh(27193)).Value;
			string key = shortCut.ToUpper();
			// Example: "sel" at position 0 and "SEL" at position 1 both map to "SEL". The second
			// one is stored as "SEL" plus the separator plus "1". num counts every element, not
			// just duplicates.
			if (snippets.ContainsKey(key))
			{
				snippets.Add(key + StringTable.fh(27210) + num.ToString(), new ConfigEntry(shortCut, text, flag, description));
			}
			else
			{
				snippets.Add(key, new ConfigEntry(shortCut, text, flag, description));
			}
			num++;
		}
	}

	public override ApplicationSettingsBase Settings
	{
		get
		{
			return SqlSnippetSettings.GetInstance();
		}
	}

	private bool QueryFirstViewState(IVsTextView textView)
	{
		return base.b.y.a(textView);
	}

	private bool QuerySecondViewState(IVsTextView textView)
	{
		return base.b.y.b(textView);
	}

	/// <summary>
	/// All three line-break forms collapse to one marker first, so each break expands to exactly
	/// one NewLine plus the indent. On any exception, the text is returned as far as it was
	/// changed.
	/// </summary>
	private string FormatSnippetText(string text, string indent)
	{
		try
		{
			indent = System.Text.RegularExpressions.Regex.Replace(indent, StringTable.fh(27810), StringTable.fh(27817));
			text = text.Replace(Environment.NewLine, StringTable.fh(27821));
			text = text.Replace(StringTable.fh(27827), StringTable.fh(27821));
			text = text.Replace(StringTable.fh(27819), StringTable.fh(27821));
			text = text.Replace(StringTable.fh(27821), Environment.NewLine + indent);
		}
		catch
		{
		}
		return text;
	}

	/// <summary>
	/// Returns true even when the dialog is cancelled.
	/// </summary>
	private bool ShowSnippetEditor()
	{
		using (SnippetEditorForm editor = new SnippetEditorForm(base.b, replacementSettings))
		{
			if (editor.ShowDialog() != DialogResult.Cancel)
			{
				LoadSnippets();
			}
		}
		return true;
	}

	/// <summary>
	/// Returns false when there is no text document, the selection is blank, or the editor rejects
	/// the selection (a message is shown first). Otherwise it returns true, whether or not the
	/// dialog is cancelled.
	/// </summary>
	private bool EditSelectedSnippet()
	{
		TextDocument textDocument = Explorer.First(base.b.q.ActiveWindow);
		if (textDocument != null && !string.IsNullOrWhiteSpace(textDocument.Selection.Text))
		{
			using (SnippetEditorForm editor = new SnippetEditorForm(base.b, replacementSettings))
			{
				if (!editor.j(textDocument.Selection.Text))
				{
					MessageBox.Show(StringTable.fh(27829), StringTable.fh(27864), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				if (editor.ShowDialog() != DialogResult.Cancel)
				{
					LoadSnippets();
				}
				return true;
			}
		}
		return false;
	}

	private bool CreateSnippetFromText()
	{
		try
		{
			TextDocument textDocument = Explorer.First(base.b.q.ActiveWindow);
			if (textDocument == null)
			{
				return false;
			}
			string text = string.Empty;
			// With no selection, all lines from the document's first line through one past its
			// last line are taken.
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
			if (text == string.Empty)
			{
				return false;
			}
			using (SnippetEditorForm editor = new SnippetEditorForm(base.b, replacementSettings))
			{
				editor.i(StringTable.fh(27879), text);
				if (editor.ShowDialog() != DialogResult.Cancel)
				{
					LoadSnippets();
				}
			}
			return true;
		}
		catch
		{
		}
		return false;
	}

	public void SaveSnippets()
	{
		try
		{
			// Conversion runs only when the XML string is empty or its root lacks the attribute.
			// Unparsable non-empty XML throws and is swallowed, so nothing changes.
			if (!(SqlSnippetSettings.GetInstance().SqlSnippets != "") || XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Attribute(StringTable.fh(27890)) == null)
			{
				StringBuilder stringBuilder = new StringBuilder();
				int count = SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Count;
				stringBuilder.Append(StringTable.fh(27892));
				stringBuilder.Append(DateTime.UtcNow.Ticks).Append(StringTable.fh(27655));
				for (int i = 0; i < count; i++)
				{
					string text = SqlSnippetSettings.GetInstance().SqlSnippetShortCut[i];
					string text2 = "";
					// The text and flag lists may be shorter than the shortcut list. A missing
					// text becomes "" and a missing flag stays true, but an unparsable flag
					// becomes false through TryParse.
					if (SqlSnippetSettings.GetInstance().SqlSnippetText.Count > i)
					{
						text2 = SqlSnippetSettings.GetInstance().SqlSnippetText[i];
					}
					bool result = true;
					if (SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Count > i)
					{
						bool.TryParse(SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase[i], out result);
					}
					ConfigEntry entry = new ConfigEntry(text, text2, result);
					stringBuilder.Append(entry.Describe());
				}
				stringBuilder.Append(StringTable.fh(27656));
				// The lists are cleared only after the XML has been built; then the settings are
				// saved.
				SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Clear();
				SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Clear();
				SqlSnippetSettings.GetInstance().SqlSnippetText.Clear();
				SqlSnippetSettings.GetInstance().SqlSnippets = stringBuilder.ToString();
				SqlSnippetSettings.GetInstance().Save();
			}
		}
		catch
		{
		}
	}

	public override void LoadFromXml(XmlDocument document)
	{
		try
		{
			// Blanking the string first means SaveSnippets rebuilds it from the imported lists,
			// unless the base import sets it again.
			SqlSnippetSettings.GetInstance().SqlSnippets = "";
			base.LoadFromXml(document);
			SaveSnippets();
		}
		catch
		{
		}
	}

	public override void ReadSnippetSettings(XmlTextWriter writer)
	{
		try
		{
			// The lists are filled from the XML just for the base writer, then cleared so they do
			// not linger beside the XML.
			SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Clear();
			SqlSnippetSettings.GetInstance().SqlSnippetText.Clear();
			SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Clear();
			foreach (XElement current in XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Elements(StringTable.fh(27673)))
			{
				string shortCut = current.Element(StringTable.fh(27681)).Value;
				string item = current.Element(StringTable.fh(27697)).Value;
				bool flag = bool.Parse(current.Element(StringTable.fh(27709)).Value);
				SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Add(shortCut);
				SqlSnippetSettings.GetInstance().SqlSnippetText.Add(item);
				SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Add(flag.ToString());
			}
			base.ReadSnippetSettings(writer);
			SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Clear();
			SqlSnippetSettings.GetInstance().SqlSnippetText.Clear();
			SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Clear();
		}
		catch
		{
		}
	}
}
