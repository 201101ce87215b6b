/*
 * Base for objects that save and restore an ApplicationSettingsBase as XML; subclasses supply
 * AppSettings, and when it is null both WriteTo and ReadFrom do nothing. WriteTo writes one
 * section labelled with a settings-context value, holding a name, value and type element for each
 * property. ReadFrom finds its section with an XPath built from a context value and restores the
 * known properties. It rebuilds StringCollections item by item and converts other values with the
 * invariant culture.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
[ComVisible(false)]
public abstract class SettingsSerializerBase
{
  private ToolsAddIn owner;

  protected SettingsSerializerBase(ToolsAddIn owner)
  {
    this.owner = owner;
  }

  public ToolsAddIn Owner
  {
    get
    {
      return this.owner;
    }
  }

  public virtual void Initialize()
  {
  }

  public virtual ApplicationSettingsBase AppSettings
  {
    get
    {
      return null;
    }
  }

  public virtual void WriteTo(XmlTextWriter writer)
  {
    if (this.AppSettings == null)
    {
      return;
    }
    writer.WriteStartElement(StringTable.ff(33842));
    writer.WriteAttributeString(StringTable.ff(33802), this.AppSettings.Context[StringTable.ff(33793)].ToString());
    foreach (SettingsProperty property in this.AppSettings.Properties)
    {
      // Null-valued properties are not written, so on read they keep whatever value they already
      // hold.
      if (this.AppSettings[property.Name] == null)
        continue;
      writer.WriteStartElement(StringTable.ff(33814));
      writer.WriteStartElement(StringTable.ff(33819));
      writer.WriteString(property.Name);
      writer.WriteEndElement();
      writer.WriteStartElement(StringTable.ff(33894));
      // A StringCollection is written as one child element per item, and any other value as its
      // ToString text.
      StringCollection values = this.AppSettings[property.Name] as StringCollection;
      if (values != null)
      {
        foreach (string value in values)
        {
          writer.WriteStartElement(StringTable.ff(33916));
          writer.WriteString(value);
          writer.WriteEndElement();
        }
      }
      else
      {
        writer.WriteString(this.AppSettings[property.Name].ToString());
      }
      writer.WriteEndElement();
      writer.WriteStartElement(StringTable.ff(33802));
      // The assembly-qualified type name lets ReadFrom resolve the value's type again.
      writer.WriteString(this.AppSettings[property.Name].GetType().AssemblyQualifiedName);
      writer.WriteEndElement();
      writer.WriteEndElement();
    }
    writer.WriteEndElement();
  }

  public virtual void ReadFrom(XmlDocument document)
  {
    if (this.AppSettings == null)
    {
      return;
    }
    XmlNode section = document.DocumentElement.SelectSingleNode(StringTable.ff(33915) + this.AppSettings.Context[StringTable.ff(33867)].ToString() + StringTable.ff(33885));
    if (section == null)
    {
      return;
    }
    foreach (XmlNode settingNode in section.ChildNodes)
    {
      // Children are read by position, so ReadFrom depends on the element order that WriteTo
      // produces.
      XmlNode nameNode = settingNode.ChildNodes[IntConstants.fj(0)];
      XmlNode valueNode = settingNode.ChildNodes[IntConstants.fj(1)];
      XmlNode typeNode = settingNode.ChildNodes[IntConstants.fj(5)];
      // Entries whose names are no longer settings properties are skipped.
      if (this.AppSettings.Properties[nameNode.InnerText] == null)
      {
        continue;
      }
      // If the adjusted name does not resolve, type is null and Convert.ChangeType below throws an
      // ArgumentNullException.
      Type type = Type.GetType(typeNode.InnerText.Replace(StringTable.ff(33886), StringTable.ff(34222)));
      if (type == typeof(StringCollection))
      {
        StringCollection values = new StringCollection();
        foreach (XmlNode item in settingNode.ChildNodes[IntConstants.fj(1)].ChildNodes)
        {
          values.Add(item.InnerText);
        }
        this.AppSettings[nameNode.InnerText] = values;
      }
      else
      {
        this.AppSettings[nameNode.InnerText] = Convert.ChangeType(valueNode.InnerText, type, CultureInfo.InvariantCulture);
      }
    }
  }

  public virtual void Cleanup()
  {
  }
}
