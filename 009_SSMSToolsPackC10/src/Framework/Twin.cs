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

	/// <summary>Writes the feature's settings as an element named after the settings class, one child each.</summary>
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
			SettingsPropertyValue value = settings.PropertyValues[property.Name];
			object serialized = value == null ? null : value.SerializedValue;
			writer.WriteStartElement(property.Name);
			writer.WriteString(serialized == null ? "" : serialized.ToString());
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
			if (child == null)
			{
				continue;
			}
			object current = settings[property.Name];
			SettingsPropertyValue value = new SettingsPropertyValue(property);
			value.SerializedValue = child.InnerText;
			value.Deserialized = false;
			settings[property.Name] = value.PropertyValue ?? current;
		}
	}

	/// <summary>Reloads the settings and lets the feature take them up.</summary>
	public virtual void RefreshSettings()
	{
		Settings?.Reload();
		Reload();
	}
}
