using System;
using System.Xml.Linq;

/// <summary>
/// Template holds the settings used to generate select, insert, update and delete statements
/// </summary>
public class Template
{
    string templateName;

    /// <summary>
    /// TemplateName
    /// </summary>
    public string TemplateName
    {
        get { return templateName; }
        set { templateName = value; }
    }

    DateTime createdOn;

    /// <summary>
    /// CreatedOn
    /// </summary>
    public DateTime CreatedOn
    {
        get { return createdOn; }
        // Set only by the constructor and by ReadXml, so a template keeps its creation time unless
        // it is reloaded.
        private set { createdOn = value; }
    }

    ProcedureSettings select;

    /// <summary>
    /// Select
    /// </summary>
    public ProcedureSettings Select
    {
        get { return select; }
        set { select = value; }
    }

    CodeTemplateSettings insert;

    /// <summary>
    /// Insert
    /// </summary>
    public CodeTemplateSettings Insert
    {
        get { return insert; }
        set { insert = value; }
    }

    SprocTemplate update;

    /// <summary>
    /// Update
    /// </summary>
    public SprocTemplate Update
    {
        get { return update; }
        set { update = value; }
    }

    StoredProcedureConfig delete;

    /// <summary>
    /// Delete
    /// </summary>
    public StoredProcedureConfig Delete
    {
        get { return delete; }
        set { delete = value; }
    }

    bool toBeDeleted;

    /// <summary>
    /// ToBeDeleted
    /// </summary>
    public bool ToBeDeleted
    {
        get { return toBeDeleted; }
        set { toBeDeleted = value; }
    }

    /// <summary>
    /// Serialize to XML element the current object
    /// </summary>
    /// <returns>object serialized to XML</returns>
    public XElement ToXml()
    {
        // Throws if TemplateName or any of the four settings is null, since the public setters
        // accept null. The element names here must match the ones ReadXml looks up.
        XElement aNode = new XElement("Template",
            new XAttribute("TemplateName", this.TemplateName),
            new XAttribute("CreatedOn", this.CreatedOn),
            Named(this.Select.ToXml(), "SelectQuery"),
            Named(this.Insert.ToXml(), "InsertQuery"),
            Named(this.Update.ToXml(), "UpdateQuery"),
            Named(this.Delete.ToXElement(), "DeleteQuery")
            );

        return aNode;
    }

    // The four settings classes name their elements each in its own way: a template names them as ReadXml reads them.
    private static XElement Named(XElement element, string name)
    {
        element.Name = name;
        return element;
    }

    /// <summary>
    /// Deserialize values from XML element in the current object
    /// </summary>
    /// <param name="aNode">XML element</param>
    public void ReadXml(XElement aNode)
    {
        // A missing name gets a new Guid, so reading the same unnamed node twice gives two
        // different names.
        this.TemplateName = aNode.Attribute("TemplateName")?.Value ?? Guid.NewGuid().ToString();
        DateTime parsedCreatedOn;
        // A missing or unparsable value falls back to the current time rather than failing the
        // load.
        this.CreatedOn = DateTime.TryParse(aNode.Attribute("CreatedOn")?.Value, out parsedCreatedOn) ? parsedCreatedOn : DateTime.Now;
        // Fills the existing settings objects in place, so they must not have been set to null.
        this.Select.FromXml(aNode.Element("SelectQuery"));
        this.Insert.LoadXml(aNode.Element("InsertQuery"));
        this.Update.LoadFromXml(aNode.Element("UpdateQuery"));
        this.Delete.LoadFromXml(aNode.Element("DeleteQuery"));
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public Template()
    {
        // Gives every new template a unique name and non-null settings, which ToXml and ReadXml
        // rely on.
        this.TemplateName = Guid.NewGuid().ToString();
        this.CreatedOn = DateTime.Now;
        this.Select = new ProcedureSettings();
        this.Insert = new CodeTemplateSettings();
        this.Update = new SprocTemplate();
        this.Delete = new StoredProcedureConfig();
    }
}
