/*
 * Holds the settings for generating stored procedures: a prefix, a suffix, template text and a
 * create flag. LoadFromXml or LoadFromControls fills all four properties, and ToXElement writes
 * them out as XML.
 */
using System.Windows.Forms;
using System.Xml.Linq;

public class StoredProcedureConfig
{
    private string prefix = "";

    private string suffix = "";

    private string template = "";

    private bool createSproc;

    public string Prefix
    {
        get
        {
            return prefix;
        }
        set
        {
            prefix = value;
        }
    }

    public string Suffix
    {
        get
        {
            return suffix;
        }
        set
        {
            suffix = value;
        }
    }

    public string Template
    {
        get
        {
            return template;
        }
        set
        {
            template = value;
        }
    }

    public bool CreateSproc
    {
        get
        {
            return createSproc;
        }
        set
        {
            createSproc = value;
        }
    }

    public StoredProcedureConfig()
    {
    }

    public XElement ToXElement()
    {
        // StringLookup.fh supplies the element names. XElement writes the bool CreateSproc as
        // "true" or "false".
        return new XElement(StringLookup.fh(86316), new XElement(StringLookup.fh(86323), Prefix), new XElement(StringLookup.fh(86330), Suffix), new XElement(StringLookup.fh(86273), Template), new XElement(StringLookup.fh(86282), CreateSproc));
    }

    public void LoadFromXml(XElement element)
    {
        // Element returns null when the child is missing, so .Value then throws
        // NullReferenceException. Properties set before the failure keep their new values.
        Prefix = element.Element(StringLookup.fh(86294)).Value;
        Suffix = element.Element(StringLookup.fh(86301)).Value;
        Template = element.Element(StringLookup.fh(86244)).Value;
        // bool.Parse accepts "true" or "false" in any case and throws FormatException on anything
        // else.
        CreateSproc = bool.Parse(element.Element(StringLookup.fh(86253)).Value);
    }

    /// <summary>
    /// Copies the controls' current values without validation, so empty text is stored unchanged.
    /// </summary>
    public void LoadFromControls(TextBox prefixBox, TextBox suffixBox, RichTextBox templateBox, CheckBox createSprocBox)
    {
        Prefix = prefixBox.Text;
        Suffix = suffixBox.Text;
        Template = templateBox.Text;
        CreateSproc = createSprocBox.Checked;
    }
}
