/*
 * Base for objects that write an ApplicationSettingsBase instance to XML and read it back, each
 * holding the AddInContext it was built with. Subclasses supply Settings; the base returns null,
 * which makes SaveToXml and LoadFromXml do nothing. SaveToXml writes one group element tagged with
 * a value from the settings context. Inside it goes one entry per non-null property, holding the
 * property's name, value and assembly-qualified type name. LoadFromXml locates the group by a
 * context value and rebuilds each known property from those three children. Prepare and Complete
 * are empty hooks for subclasses.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

[ComVisible(false)]
public abstract class SettingsSerializerBase {
    private AddInContext owner;

    protected SettingsSerializerBase(AddInContext owner) {
        this.owner = owner;
    }

    public AddInContext Owner {
        get {
            return owner;
        }
    }

    public virtual void Prepare() {
    }

    public virtual ApplicationSettingsBase Settings {
        get {
            return null;
        }
    }

    public virtual void SaveToXml(XmlTextWriter writer) {
        if (this.Settings != null) {
            writer.WriteStartElement(ResourceStringLoader.LookupString(36169));
            writer.WriteAttributeString(ResourceStringLoader.LookupString(36161), this.Settings.Context[ResourceStringLoader.LookupString(36154)].ToString());

            foreach (SettingsProperty property in this.Settings.Properties) {
                // A property whose value is null gets no entry, so on load it keeps whatever value
                // it already has.
                if (this.Settings[property.Name] == null)
                    continue;
                writer.WriteStartElement(ResourceStringLoader.LookupString(36143));
                writer.WriteStartElement(ResourceStringLoader.LookupString(36138));
                writer.WriteString(property.Name);
                writer.WriteEndElement();
                writer.WriteStartElement(ResourceStringLoader.LookupString(36144));

                // A StringCollection is written as one child element per string; any other value
                // is written as its ToString text.
                if (this.Settings[property.Name] is StringCollection) {
                    foreach (string item in (StringCollection)this.Settings[property.Name]) {
                        writer.WriteStartElement(ResourceStringLoader.LookupString(36127));
                        writer.WriteString(item);
                        writer.WriteEndElement();
                    }
                } else {
                    writer.WriteString(this.Settings[property.Name].ToString());
                }

                writer.WriteEndElement();
                writer.WriteStartElement(ResourceStringLoader.LookupString(36161));
                // The type name is stored so LoadFromXml can turn the text back into the same
                // type.
                writer.WriteString(this.Settings[property.Name].GetType().AssemblyQualifiedName);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
    }

    public virtual void LoadFromXml(XmlDocument document) {
        if (this.Settings != null) {
            XmlNode settingsNode = document.DocumentElement.SelectSingleNode(ResourceStringLoader.LookupString(36112) + this.Settings.Context[ResourceStringLoader.LookupString(36096)].ToString() + ResourceStringLoader.LookupString(36094));

            if (settingsNode != null) {
                foreach (XmlNode settingNode in settingsNode.ChildNodes) {
                    // Children are read by position, so each entry must hold name, value and type
                    // in the order SaveToXml writes them.
                    XmlNode nameNode = settingNode.ChildNodes[0];
                    XmlNode valueNode = settingNode.ChildNodes[1];
                    XmlNode typeNode = settingNode.ChildNodes[2];

                    // Names that the current settings class does not define are ignored.
                    if (this.Settings.Properties[nameNode.InnerText] != null) {
                        Type valueType = Type.GetType(typeNode.InnerText.Replace(ResourceStringLoader.LookupString(36093), ResourceStringLoader.LookupString(36077)));

                        if (valueType == typeof(StringCollection)) {
                            StringCollection items = new StringCollection();

                            foreach (XmlNode itemNode in settingNode.ChildNodes[1].ChildNodes) {
                                items.Add(itemNode.InnerText);
                            }

                            this.Settings[nameNode.InnerText] = items;
                        } else {
                            // Convert.ChangeType with the invariant culture parses the text into
                            // the stored type. If the type name cannot be resolved, Type.GetType
                            // returns null and this call throws.
                            this.Settings[nameNode.InnerText] = Convert.ChangeType(valueNode.InnerText, valueType, CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
        }
    }

    public virtual void Complete() {
    }
}
