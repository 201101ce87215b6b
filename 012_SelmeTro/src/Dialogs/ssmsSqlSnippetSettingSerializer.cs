/*
 * Keeps SQL snippets as one XML string in the shared SqlSnippetSettings singleton and loads it
 * into a dictionary keyed by uppercased shortcut. Commands open SnippetDialog and reload that
 * dictionary when the dialog is not cancelled. RebuildSnippetXml turns three parallel settings
 * lists (shortcut, text, ignore-case) into the XML string, then clears the lists and saves.
 * ReadXml and WriteXml bracket the base calls: ReadXml fills those lists from the XML for the base
 * call and clears them afterwards, while WriteXml empties the XML so the lists are rebuilt into
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlSnippet;

/// <summary>
/// Settings handler for settings dialog
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public class SnippetSettingsProvider : Quadruple
{
    /// <summary>
    /// Rebuilt from scratch by loadFromString; a repeated shortcut gets its loop index appended, so
    /// the earlier entry is kept.
    /// </summary>
    private Dictionary<string, ConfigItem> _SnippetList;
    /// <summary>
    /// Handed to every SnippetDialog this class opens.
    /// </summary>
    private ReplacementTextProvider _replacementProvider;

    /// <summary>
    /// Runs once before the class is first used and writes one Context entry on the settings
    /// singleton.
    /// </summary>
    static SnippetSettingsProvider()
    {
        SqlSnippetSettings.GetInstance().Context[StringLookup.Get(14535)] = StringLookup.Get(14545);
    }

    /// <summary>
    /// For settings: set settings objects
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase ApplicationSettings
    {
        get
        {
            // Every member of this class reads and writes this same instance.
            SqlSnippetSettings s = SqlSnippetSettings.GetInstance();
            return s;
        }
    }

    /// <summary>
    /// Parses the stored XML string, which must be non-empty; ExecProperties rebuilds the XML first
    /// when it is empty.
    /// </summary>
    private void loadFromString()
    {
        this._SnippetList = new Dictionary<string, ConfigItem>();

        XDocument doc = XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets);
        int t = 0;
        foreach (XElement el in doc.Root.Elements("ssmsSnippet"))
        {
            string shortCut = el.Element("ShortCut").Value;
            string text = el.Element("Text").Value;

            // An empty snippet text is replaced with the SnippetDialog.DATATEXT value.
            if (text == "") text = SnippetDialog.DATATEXT;
            // bool.Parse accepts only "true" or "false" in any letter case and throws otherwise.
            bool ignoreCase = bool.Parse(el.Element("IgnoreCase").Value);
            string type = el.Element("Type").Value;
            var lastEdit = el.Element("LastEdit");
            DateTime? LastEdit = null;
            // LastEdit is optional and stored as a tick count; a value that does not parse leaves
            // the date null.
            if (lastEdit != null)
            {
                long ticks = 0;
                if(long.TryParse(lastEdit.Value,out ticks))
                    LastEdit = new DateTime(ticks);
            }

            // Example: shortcuts "sel" at index 0 and "SEL" at index 2 produce the keys "SEL" and
            // "SEL__2".
            string key = shortCut.ToUpper();
            if (this._SnippetList.ContainsKey(key))
                this._SnippetList.Add(key + "__" + t.ToString(), new ConfigItem(shortCut, text, ignoreCase, type, LastEdit));
            else
                this._SnippetList.Add(key, new ConfigItem(shortCut, text, ignoreCase, type, LastEdit));

            t++;
        }
    }

    /// <summary>
    /// Stores the date of the given snippet in its element of the snippet xml
    /// </summary>
    /// <param name="snippet"></param>
    private void UpdateLastEdit(ConfigItem snippet)
    {
        // Only a snippet that carries a date gets written.
        if (snippet == null || !snippet.GetExpiry().HasValue)
            return;

        XDocument doc = XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets);
        // Takes the first snippet element whose child value equals the snippet's title.
        XElement el = doc.Root.Elements(StringLookup.Get(14339))
            .Where(e => e.Element(StringLookup.Get(14869)).Value == snippet.GetTitle())
            .FirstOrDefault();
        if (el == null)
            return;

        // Creates the date child when it is absent and overwrites it otherwise, storing the value
        // as ticks.
        if (el.Element(StringLookup.Get(14347)) == null)
        {
            XElement lastEdit = new XElement(StringLookup.Get(14347));
            lastEdit.Value = snippet.GetExpiry().Value.Ticks.ToString();
            el.Add(lastEdit);
        }
        else
            el.Element(StringLookup.Get(14347)).Value = snippet.GetExpiry().Value.Ticks.ToString();

        // The edited document is written back as the whole string and saved at once.
        SqlSnippetSettings.GetInstance().SqlSnippets = doc.ToString();
        SqlSnippetSettings.GetInstance().Save();
    }

    #region SNIPPET HANDLING ====================================================================================================

    /// <summary>
    /// check if active window of current snippet exists
    /// and if has selected text
    /// </summary>
    /// <param name="vDoc"></param>
    /// <returns></returns>
    private bool CheckActiveWindow(Microsoft.VisualStudio.TextManager.Interop.IVsTextView vDoc)
    {

        // Delegates the check to the package's SnippetHandler.
        if (!this.ssmsPackage.SnippetHandler.addSnippetIsAvailable(vDoc))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// check if active window of current snippet exists
    /// and if has selected text
    /// </summary>
    /// <param name="vDoc"></param>
    /// <returns></returns>
    private bool CheckSQLActiveWindow(Microsoft.VisualStudio.TextManager.Interop.IVsTextView vDoc)
    {

        if (!this.ssmsPackage.SnippetHandler.addSQLSnippetIsAvailable(vDoc))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Exchange special token which needs to be exchanged by the current Code document
    /// </summary>
    /// <param name="SnippetText"></param>
    /// <returns></returns>
    private string getCodedSnippetText(string SnippetText, string CodeText)
    {
        // Turns every lone \n into \r\n, so "a\nb\r\nc" becomes "a\r\nb\r\nc"; the lookbehind
        // leaves existing \r\n pairs alone.
        CodeText = System.Text.RegularExpressions.Regex.Replace(CodeText, @"(?<!\r)\n", "\r\n");

        // Line breaks and the two other tokens are first collapsed into a single marker, so one
        // final replace handles them all.
        SnippetText = SnippetText.Replace(Environment.NewLine, StringLookup.Get(15027));

        SnippetText = SnippetText.Replace(StringLookup.Get(15025), StringLookup.Get(15027));

        SnippetText = SnippetText.Replace(StringLookup.Get(15033), StringLookup.Get(15027));

        // Each marker becomes a line break followed by the code text, so snippet "A\r\nB" with
        // code "X" yields "A\r\nXB".
        SnippetText = SnippetText.Replace(StringLookup.Get(15027), Environment.NewLine + CodeText);

        return SnippetText;
    }

    /// <summary>
    /// Opens the form and do additional actions if necessary
    /// </summary>
    /// <returns></returns>
    private bool ExecProperties()
    {
        using (SnippetDialog dialog = new SnippetDialog(this.ssmsPackage, this._replacementProvider))
        {
            // Any result other than Cancel counts as accepted.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                // Ensures loadFromString has XML to parse.
                if (SqlSnippetSettings.GetInstance().SqlSnippets == "")
                    RebuildSnippetXml();

                this.loadFromString();
            }
        }
        // Returns true whether or not the dialog was accepted.
        return true;
    }

    /// <summary>
    /// Add a new Codesnippet
    /// </summary>
    /// <returns></returns>
    private bool ExecAddCodeSnippet()
    {
        EnvDTE.TextDocument doc = Doublet.GetTextDocument(ssmsPackage.DteObject.ActiveWindow);
        // Fails when there is no text document or the selection is blank.
        if (doc == null || string.IsNullOrWhiteSpace(doc.Selection.Text))
            return false;

        using (SnippetDialog d = new SnippetDialog(ssmsPackage, this._replacementProvider))
        {
            // A selection that is not SQL is rejected with a message, and no dialog is shown.
            bool isSql = d.IsSqlText(doc.Selection.Text);

            if (isSql == false)
            {
                MessageBox.Show(StringLookup.Get(15035), "Adding as Snippet", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return false;
            }

            // Pre-fills the dialog's DATATEXT slot with the selection.
            d.SetData(SnippetDialog.DATATEXT, doc.Selection.Text);
            if (d.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                this.loadFromString();
        }

        return true;
    }

    /// <summary>
    /// Uses the selection or, when nothing is selected, the whole document; returns false when
    /// there is no text document or no text.
    /// </summary>
    private bool ExecAddSQLSnippet()
    {
        EnvDTE.TextDocument doc = Doublet.GetTextDocument(ssmsPackage.DteObject.ActiveWindow);
        string text = string.Empty;
        if (doc != null)
        {

            if (doc.Selection.Text == string.Empty)
            {
                EnvDTE.EditPoint editPoint1 = doc.StartPoint.CreateEditPoint();
                EnvDTE.EditPoint editPoint2 = doc.EndPoint.CreateEditPoint();
                // GetLines treats its end line as exclusive, so +1 includes the last line.
                text = editPoint1.GetLines(editPoint1.Line, editPoint2.Line + 1);
            }
            else
                text = doc.Selection.Text;

            if (text == string.Empty)
                return false;

            using (SnippetDialog _Form = new SnippetDialog(ssmsPackage, this._replacementProvider))
            {
                _Form.SetData(SnippetDialog.SQLTEXT, text);

                if (_Form.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                    this.loadFromString();
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Build the snippet xml from the single snippet lists if necessary and save it into settings
    /// </summary>
    public void RebuildSnippetXml()
    {
        // Short-circuiting skips parsing when the string is empty; a root without Lastedit means
        // the lists have not yet been moved into the XML.
        if (SqlSnippetSettings.GetInstance().SqlSnippets == "" || XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Attribute("Lastedit") == null)
        {
            StringBuilder addText = new StringBuilder();
            addText.Append(@"<root Lastedit=""");
            // Stamping Lastedit makes later calls skip the rebuild.
            addText.Append(DateTime.UtcNow.Ticks).Append(@""">");

            int max = SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Count;
            for (int i = 0; i < max; i++)
            {
                string sShortCut = SqlSnippetSettings.GetInstance().SqlSnippetShortCut[i];
                string sText = "";
                // The text and ignore-case lists may be shorter than the shortcut list; missing
                // entries default to "" and true.
                if (SqlSnippetSettings.GetInstance().SqlSnippetText.Count > i)
                    sText = SqlSnippetSettings.GetInstance().SqlSnippetText[i];
                bool bIgnoreCase = true;
                if (SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Count > i)
                    bool.TryParse(SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase[i], out bIgnoreCase);
                ConfigItem _s = new ConfigItem(sShortCut, sText, bIgnoreCase);
                addText.Append(_s.ToXml());
            }
            addText.Append("</root>");
            SqlSnippetSettings.GetInstance().SqlSnippets = addText.ToString();

            // Clearing the lists after the move leaves the XML as the only copy of the snippets.
            SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Clear();
            SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Clear();
            SqlSnippetSettings.GetInstance().SqlSnippetText.Clear();

            SqlSnippetSettings.GetInstance().Save();
        }
    }

    #endregion ================================================================================================================

    /// <summary>
    /// Set Settings Objects to its Default
    /// </summary>
    /// <param name="doc"></param>
    public override void WriteXml(System.Xml.XmlDocument doc)
    {
        // With the XML emptied, RebuildSnippetXml below always runs and rebuilds it from the lists
        // as they stand after the base call.
        SqlSnippetSettings.GetInstance().SqlSnippets = "";

        base.WriteXml(doc);

        this.RebuildSnippetXml();
    }

    /// <summary>
    /// Save settings into xml string
    /// </summary>
    /// <param name="writer"></param>
    public override void ReadXml(System.Xml.XmlTextWriter writer)
    {
        // The lists are filled from the XML only while base.ReadXml runs.
        SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Clear();
        SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Clear();
        SqlSnippetSettings.GetInstance().SqlSnippetText.Clear();

        foreach (var el in XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Elements("ssmsSnippet").ToList())
        {
            string shortCut = el.Element("ShortCut").Value;
            string text = el.Element("Text").Value;
            // Same bool.Parse rule as in loadFromString: any other value throws.
            bool ignoreCase = bool.Parse(el.Element("IgnoreCase").Value);

            SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Add(shortCut);
            SqlSnippetSettings.GetInstance().SqlSnippetText.Add(text);
            SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Add(ignoreCase.ToString());
        }

        // Save original things
        base.ReadXml(writer);

        // Emptied again so the XML stays the only stored form of the snippets.
        SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Clear();
        SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase.Clear();
        SqlSnippetSettings.GetInstance().SqlSnippetText.Clear();
    }
}
