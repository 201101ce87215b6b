/*
 * Holds the text and flag settings for a custom procedure formatter and moves them between an XML
 * element and Windows Forms controls. ToXml writes each property as a child element, FromXml reads
 * the same names back, and LoadFromControls copies them from the controls.
 */
using System;
using System.Xml.Linq;
using System.Windows.Forms;
using PostSharp.Patterns.Diagnostics;


public class ProcedureSettings
{

    #region fields

    /// <summary>
    /// Empty-string and false defaults let ToXml on a fresh instance write empty elements and false
    /// flags.
    /// </summary>
    private string _prefix = "";
    private string _suffix = "";
    private string _template = "";
    private Boolean _dataIfNull = false;
    private Boolean _sproc = false;

    #endregion

    #region create XElement

    [Log]
    public XElement ToXml()
    {
        // Child names must match what FromXml reads. Booleans are written as "true" or "false",
        // which Boolean.Parse accepts.
        return new XElement("format_custom_settings_",
                   new XElement("prefix", Prefix),
                   new XElement("suffix", Suffix),
                   new XElement("template", Template),
                   new XElement("all_data_if_null_input", AllDataIfNullInput),
                   new XElement("create_sproc", CreateSproc)
        );
    }

    #endregion


    #region update from XElement

    [Log]
    public void FromXml(XElement el)
    {
        // A missing child element makes Element return null, so .Value throws. Properties set
        // before that point keep their new values.
        Prefix = el.Element("prefix").Value;
        Suffix = el.Element("suffix").Value;
        Template = el.Element("template").Value;
        // Boolean.Parse throws FormatException on any text other than true or false, ignoring
        // case.
        AllDataIfNullInput = Boolean.Parse(el.Element("all_data_if_null_input").Value);
        CreateSproc = Boolean.Parse(el.Element("create_sproc").Value);
    }

    #endregion


    /// <summary>
    /// This attribute applies to LoadFromControls; the region directive between them does not
    /// change that.
    /// </summary>
    [Log]
    #region set from FormatterCustomForm

    public void LoadFromControls(TextBox boxPrefix, TextBox boxSuffix, RichTextBox boxTemplate
        , CheckBox cdataIfNull, CheckBox csproc)
    {
        Prefix = boxPrefix.Text;
        Suffix = boxSuffix.Text;
        Template = boxTemplate.Text;
        AllDataIfNullInput = cdataIfNull.Checked;
        CreateSproc = csproc.Checked;
    }

    #endregion

    #region params 
    public string Prefix
    {
        [Log]
        get { return _prefix; }
        [Log]
        set { _prefix = value; }
    }

    public string Suffix
    {
        [Log]
        get { return _suffix; }
        [Log]
        set { _suffix = value; }
    }

    public string Template
    {
        [Log]
        get { return _template; }
        [Log]
        set { _template = value; }
    }

    public Boolean AllDataIfNullInput
    {
        [Log]
        get { return _dataIfNull; }
        [Log]
        set { _dataIfNull = value; }
    }

    public Boolean CreateSproc
    {
        [Log]
        get { return _sproc; }
        [Log]
        set { _sproc = value; }
    }

    #endregion


}
