using System;
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Abstract base class for serializing settings to a file
/// </summary>
[ComVisible(false)]
[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "0", Justification = "Name is descriptive")]
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed by KL")]
[SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", Justification = "Name is descriptive")]
public abstract class SettingsSerializerBase
{
    /// <summary>
    /// The hosting add-in
    /// </summary>
    private VisualStudioAddIn host;
    
    /// <summary>
    /// Initializes a new instance of the SettingsSerializerBase class
    /// </summary>
    /// <param name="host">The hosting add-in</param>
    protected SettingsSerializerBase(VisualStudioAddIn host)
    {
        // Make the assignment
        this.host = host;
    }

    /// <summary>
    /// Gets the hosting add-in
    /// </summary>
    public VisualStudioAddIn Host
    {
        get { return this.host; }
    }

    /// <summary>
    /// Base implementation that just does nothing
    /// </summary>
    public virtual void Initialize()
    {
    }

    /// <summary>
    /// Gets the underlying object whose settings will be saved
    /// </summary>
    public virtual ApplicationSettingsBase Settings
    {
        // Null by default, which makes WriteSettings and ReadSettings return at once until a
        // subclass overrides this property.
        get { return null; }
    }

    /// <summary>
    /// Virtual method to persist the settings to a settings object
    /// </summary>
    /// <param name="xmlDoc">Document to serialize to</param>
    public virtual void WriteSettings(XmlTextWriter xmlDoc)
    {
        if (this.Settings == null)
        {
            return;
        }

        // Each property becomes PropertySetting with children Property, State and Class in that
        // order. ReadSettings reads these children by position, so the order must not change.
        xmlDoc.WriteStartElement("ProviderSettings");
        xmlDoc.WriteAttributeString("Class", this.Settings.Context["GroupName"].ToString());
        foreach (System.Configuration.SettingsProperty sp in this.Settings.Properties)
        {
            // Null values are written not at all, so reading leaves those settings as they are.
            if (this.Settings[sp.Name] == null)
            {
                continue;
            }

            xmlDoc.WriteStartElement("PropertySetting");
            xmlDoc.WriteStartElement("Property");
            xmlDoc.WriteString(sp.Name);
            xmlDoc.WriteEndElement();
            xmlDoc.WriteStartElement("State");
            // A StringCollection is stored as one String element per entry. Any other value is
            // stored as its ToString text.
            if (this.Settings[sp.Name] is System.Collections.Specialized.StringCollection)
            {
                foreach (string s in this.Settings[sp.Name] as System.Collections.Specialized.StringCollection)
                {
                    xmlDoc.WriteStartElement("String");
                    xmlDoc.WriteString(s);
                    xmlDoc.WriteEndElement();
                }
            }
            else
            {
                xmlDoc.WriteString(this.Settings[sp.Name].ToString());
            }

            xmlDoc.WriteEndElement();
            xmlDoc.WriteStartElement("Class");
            // The assembly-qualified type name lets ReadSettings rebuild a value of the same type.
            xmlDoc.WriteString(this.Settings[sp.Name].GetType().AssemblyQualifiedName);
            xmlDoc.WriteEndElement();
            xmlDoc.WriteEndElement();
        }

        xmlDoc.WriteEndElement();
    }

    /// <summary>
    /// Virtual method to restore the settings to a settings object
    /// </summary>
    /// <param name="xmlDoc">Document to restore from</param>
    public virtual void ReadSettings(XmlDocument xmlDoc)
    {
        if (this.Settings == null)
        {
            return;
        }

        // Only the first ProviderSettings element whose Class matches this group is read. No match
        // leaves every setting unchanged.
        XmlNode rootNode = xmlDoc.DocumentElement.SelectSingleNode(string.Format(null, "ProviderSettings[@Class='{0}']", this.Settings.Context["GroupName"].ToString()));
        if (rootNode == null)
        {
            return;
        }

        foreach (XmlNode curSetting in rootNode.ChildNodes)
        {
            // Children are taken by position as WriteSettings writes them: property name, state,
            // then type name.
            XmlNode propertyNode = curSetting.ChildNodes[0];
            XmlNode stateNode = curSetting.ChildNodes[1];
            XmlNode typeNode = curSetting.ChildNodes[2];
            // Stored properties that this settings object no longer defines are skipped.
            if (this.Settings.Properties[propertyNode.InnerText] == null)
            {
                continue;
            }

            Type settingType = Type.GetType(typeNode.InnerText.Replace(", Version=9", ", Version=10"));
            if (settingType == typeof(System.Collections.Specialized.StringCollection))
            {
                System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection();
                // The collection is rebuilt from the String children of the state node, in stored
                // order.
                foreach (XmlNode value in curSetting.ChildNodes[1].ChildNodes)
                {
                    sc.Add(value.InnerText);
                }

                this.Settings[propertyNode.InnerText] = sc;
            }
            else
            {
                // The state text is converted with the invariant culture, so parsing does not vary
                // with the machine's culture.
                this.Settings[propertyNode.InnerText] = Convert.ChangeType(stateNode.InnerText, settingType, CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// Base implementation that just does nothing
    /// </summary>
    public virtual void Cleanup()
    {
    }
}
