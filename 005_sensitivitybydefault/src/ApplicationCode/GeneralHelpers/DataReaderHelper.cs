using System;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// Abstract base-class for settings providers, which support serialization of application settings
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public abstract class SettingsProviderBase
{
	private DteHost m_owner;

	/// <summary>
	/// Initializes a new instance of the <see cref="SettingsProviderBase" /> class.
	/// </summary>
	/// <param name="owner">
	/// The <see cref="DteHost"/> owning this instance
	/// </param>
	protected SettingsProviderBase(DteHost owner)
	{
		m_owner = owner;
	}

	/// <summary>
	/// Get a reference to the host owning this instance
	/// </summary>
	public DteHost Owner => m_owner;

	/// <summary>
	/// Hook for derived classes to initialize
	/// </summary>
	public virtual void Initialize()
	{}

	/// <summary>
	/// Get a reference to the application settings instance
	/// </summary>
	public virtual System.Configuration.ApplicationSettingsBase Settings => null;

	/// <summary>
	/// A method to serialize application settings properties to an XmlTextWriter.
	/// </summary>
	/// <param name="writer">
	/// A pre-created XMLTextWriter instance
	/// </param>
	public virtual void WriteSettings(System.Xml.XmlTextWriter writer)
	{
		// With no settings instance, nothing is written, not even an empty AppSettings element.
		if (Settings == null)
			return;

		// Write the settings contained in the Settings parameter.
		writer.WriteStartElement("AppSettings");
		// LoadSettings finds this section by matching this attribute, so both must use the same
		// settings key.
		writer.WriteAttributeString("SettingContext", Settings.Context["SettingsKey"].ToString());

		// Include the settings properties.
		foreach (var prop in Settings.Properties)
		{
			// A null value is skipped because its Value and Type entries would call ToString and
			// GetType on it.
			if (Settings[((System.Configuration.SettingsProperty)prop).Name] == null)
				continue;

			// Children must stay in the order Name, Value, Type, because LoadSettings reads them
			// by position.
			writer.WriteStartElement("Setting");

			// Write the property name.
			writer.WriteStartElement("Name");
			writer.WriteString(((System.Configuration.SettingsProperty)prop).Name);
			writer.WriteEndElement();

			// Write the property value.
			if (Settings[((System.Configuration.SettingsProperty)prop).Name] is System.Collections.Specialized.StringCollection)
			{
				// Each entry becomes its own string element, so LoadSettings can rebuild the
				// collection item by item.
				writer.WriteStartElement("Value");

				foreach (string val in (Settings[((System.Configuration.SettingsProperty)prop).Name] as System.Collections.Specialized.StringCollection))
				{
					writer.WriteStartElement("string");
					writer.WriteString(val);
					writer.WriteEndElement();
				}
			}
			else
			{
				writer.WriteStartElement("Value");
				writer.WriteString(Settings[((System.Configuration.SettingsProperty)prop).Name].ToString());
			}

			// This closes the Value element opened in either branch.
			writer.WriteEndElement();

			// Write the property type.
			writer.WriteStartElement("Type");
			// The assembly-qualified name lets Type.GetType resolve the type again when loading.
			writer.WriteString(Settings[((System.Configuration.SettingsProperty)prop).Name].GetType().AssemblyQualifiedName);
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		writer.WriteEndElement();
	}

	/// <summary>
	/// A method to deserialize application settings properties from an XmlDocument. 
	/// </summary>
	/// <param name="document">
	///  The XML document from which to extract settings values
	/// </param>
	public virtual void LoadSettings(System.Xml.XmlDocument document)
	{
		if (Settings == null)
			return;

		// Use the Selectsinglenode to get the settings of this settings key.
		XmlNode settingsNode = document.DocumentElement.SelectSingleNode($"/AppSettings[@SettingContext='{Settings.Context["SettingsKey"].ToString()}']");
		// With no matching section, the current settings stay as they are.
		if (settingsNode == null)
			return;

		// Child Nodes here
		foreach (XmlNode node in settingsNode.ChildNodes)
		{
			// These are positional children in the order WriteSettings produces: Name, Value,
			// Type.
			XmlNode nameNode = node.ChildNodes[0];
			XmlNode valueNode = node.ChildNodes[1];
			XmlNode typeNode = node.ChildNodes[2];

			// A saved name that is no longer a settings property is ignored.
			if (Settings.Properties[nameNode.InnerText] != null)
			{
				Type type = Type.GetType(typeNode.InnerText.Replace("System.String", "System.String"));

				if (type != typeof(System.Collections.Specialized.StringCollection))
				{
					// Scalar values are parsed with the invariant culture into the recorded type.
					Settings[nameNode.InnerText] = System.Convert.ChangeType(valueNode.InnerText, type, System.Globalization.CultureInfo.InvariantCulture);
				}
				else
				{
					System.Collections.Specialized.StringCollection list = new System.Collections.Specialized.StringCollection();

					foreach (XmlNode stringNode in node.ChildNodes[1].ChildNodes)
					{
						list.Add(stringNode.InnerText);
					}

					Settings[nameNode.InnerText] = list;
				}
			}
		}
	}

	/// <summary>
	/// Reset any internal data
	/// </summary>
	public virtual void Reset()
	{
	}
}
