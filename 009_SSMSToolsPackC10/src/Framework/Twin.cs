using System.Configuration;
using System.Xml;

/// <summary>
/// The base of the add-in's features. The host (C10Host) creates each feature, hands it the host, builds its
/// menus and runs its commands. The features reach the host under the names of the versions they were written
/// against (Host, Shell, Context, AddIn, Addin, Package, b, hostExtender): all are the one host.
/// A feature's settings are read under three names (Settings, CurrentSettings, CustomSettings): each falls back
/// to the next, so a feature overrides the one it knows. The options page exports and imports them.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public abstract class Twin
{
	private C10Host host;

	internal void Attach(C10Host owner)
	{
		this.host = owner;
	}

	public C10Host Host => this.host;

	public C10Host Shell => this.host;

	public C10Host Context => this.host;

	public C10Host AddIn => this.host;

	public C10Host Addin => this.host;

	public C10Host Package => this.host;

	public C10Host b => this.host;

	public C10Host hostExtender => this.host;

	public virtual ApplicationSettingsBase Settings => CurrentSettings;

	public virtual ApplicationSettingsBase CurrentSettings => CustomSettings;

	public virtual ApplicationSettingsBase CustomSettings => null;

	/// <summary>Called when the host shuts down (and by a feature after its settings were edited).</summary>
	public virtual void GetFirst()
	{
	}

	/// <summary>Called after the feature's settings were reloaded.</summary>
	public virtual void Reload()
	{
	}

	/// <summary>Writes the feature's settings as an element named after the settings class, one child each (the
	/// value as text; a list as the XML of its strings).</summary>
	public virtual void SaveSettings(XmlTextWriter writer)
	{
		ApplicationSettingsBase settings = Settings;
		if (settings == null)
		{
			return;
		}
		writer.WriteStartElement(settings.GetType().Name);
		foreach (SettingsProperty property in settings.Properties)
		{
			writer.WriteStartElement(property.Name);
			writer.WriteString(ToText(settings[property.Name], property.PropertyType));
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}

	/// <summary>Reads back what SaveSettings wrote (the settings not in the document keep their values).</summary>
	public virtual void LoadSettings(XmlDocument document)
	{
		ApplicationSettingsBase settings = Settings;
		if (settings == null || !(document.DocumentElement?[settings.GetType().Name] is XmlElement element))
		{
			return;
		}
		foreach (SettingsProperty property in settings.Properties)
		{
			XmlElement child = element[property.Name];
			if (child != null)
			{
				settings[property.Name] = FromText(child.InnerText, property.PropertyType);
			}
		}
	}

	private static string ToText(object value, System.Type type)
	{
		if (value is System.Collections.Specialized.StringCollection list)
		{
			System.IO.StringWriter xml = new System.IO.StringWriter();
			new System.Xml.Serialization.XmlSerializer(type).Serialize(xml, list);
			return xml.ToString();
		}
		return System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertToInvariantString(value) ?? "";
	}

	private static object FromText(string text, System.Type type)
	{
		if (type == typeof(System.Collections.Specialized.StringCollection))
		{
			return new System.Xml.Serialization.XmlSerializer(type).Deserialize(new System.IO.StringReader(text));
		}
		return System.ComponentModel.TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
	}

	/// <summary>Reloads the settings and lets the feature take them up.</summary>
	public virtual void RefreshSettings()
	{
		Settings?.Reload();
		Reload();
	}
}
