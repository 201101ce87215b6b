/*
 * Holds five snippet formatting settings and moves them between form controls, properties and XML.
 * ReadFromControls fills the properties from the form, ToXml writes them as one element, and
 * LoadXml reads back an element of that shape.
 */
using System.Windows.Forms;
using System.Xml.Linq;

public class CodeTemplateSettings
{
    private string prefix;
    private string suffix;
    private string template;
    private bool returnRow;
    private bool createSproc;

    /// <summary>
    /// Strings start empty rather than null; both flags default to false.
    /// </summary>
    public CodeTemplateSettings()
    {
        prefix = "";
        suffix = "";
        template = "";
    }

    public string Prefix
    {
        get { return prefix; }
        set { prefix = value; }
    }

    public string Suffix
    {
        get { return suffix; }
        set { suffix = value; }
    }

    public string Template
    {
        get { return template; }
        set { template = value; }
    }

    public bool ReturnRow
    {
        get { return returnRow; }
        set { returnRow = value; }
    }

    public bool CreateSproc
    {
        get { return createSproc; }
        set { createSproc = value; }
    }

    public XElement ToXml()
    {
        // Flags are written as lowercase true or false, which bool.Parse in LoadXml accepts.
        return new XElement("SnippetFormatSettings",
            new XElement("Prefix", Prefix),
            new XElement("Suffix", Suffix),
            new XElement("Template", Template),
            new XElement("ReturnRow", ReturnRow),
            new XElement("CreateSproc", CreateSproc));
    }

    /// <summary>
    /// All five child elements must be present, or Value is read on null and throws; non-boolean
    /// flag text makes bool.Parse throw, leaving earlier properties already changed.
    /// </summary>
    public void LoadXml(XElement Settings)
    {
        Prefix = Settings.Element("Prefix").Value;
        Suffix = Settings.Element("Suffix").Value;
        CreateSproc = bool.Parse(Settings.Element("CreateSproc").Value);
        Template = Settings.Element("Template").Value;
        ReturnRow = bool.Parse(Settings.Element("ReturnRow").Value);
    }

    public void ReadFromControls(TextBox NameTextBox, TextBox SuffixTxtBox, RichTextBox TemplateTxtBox, CheckBox AddAsNewLinesChkBox, CheckBox CreateSprocChkBox)
    {
        Prefix = NameTextBox.Text;
        Suffix = SuffixTxtBox.Text;
        // ReturnRow takes its value from the add-as-new-lines checkbox.
        ReturnRow = AddAsNewLinesChkBox.Checked;
        CreateSproc = CreateSprocChkBox.Checked;
        Template = TemplateTxtBox.Text;
    }
}
