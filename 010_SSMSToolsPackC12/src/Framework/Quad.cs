using System.Configuration;
using System.Xml;

/// <summary>
/// The base of every feature pack: its settings (named Settings, CurrentSettings or ApplicationSettings by the
/// packs), their export to and import from the settings XML, and the host under the names the packs use.
/// <see cref="C12Host"/> creates each pack, attaches it, and starts it (the pack builds its menus and hooks its events).
/// </summary>
public abstract class Quad
{
    private C12Host host;

    internal void Attach(C12Host host)
    {
        this.host = host;
    }

    /// <summary>Builds the pack's menus and hooks its events (each pack's other half says what it runs).</summary>
    protected internal virtual void Start()
    {
    }

    public virtual ApplicationSettingsBase Settings
    {
        get { return null; }
    }

    public virtual ApplicationSettingsBase ApplicationSettings
    {
        get { return null; }
    }

    public virtual ApplicationSettingsBase CurrentSettings
    {
        get { return Settings ?? ApplicationSettings; }
    }

    /// <summary>Called when the add-in shuts down.</summary>
    public virtual void First()
    {
    }

    /// <summary>Reads the pack's settings again from their store.</summary>
    public virtual void Reload()
    {
        if (CurrentSettings != null)
        {
            CurrentSettings.Reload();
        }
    }

    /// <summary>Called after the pack's settings were loaded or changed.</summary>
    public virtual void AfterSettingsLoadingOrChanged()
    {
    }

    /// <summary>Writes the pack's settings as one element named after the settings class, one child a setting.</summary>
    public void WriteToXmlTextWriter(XmlTextWriter writer)
    {
        SaveSettingsToXml(writer);
    }

    public void ReadFromXmlDocument(XmlDocument document)
    {
        LoadSettingsFromXml(document);
    }

    public virtual void SaveSettingsToXml(XmlTextWriter writer)
    {
        ApplicationSettingsBase settings = CurrentSettings;
        if (settings == null)
        {
            return;
        }
        writer.WriteStartElement(settings.GetType().Name);
        foreach (SettingsProperty property in settings.Properties)
        {
            object serialized = new SettingsPropertyValue(property) { PropertyValue = settings[property.Name] }.SerializedValue;
            writer.WriteElementString(property.Name, serialized == null ? "" : serialized.ToString());
        }
        writer.WriteEndElement();
    }

    public virtual void LoadSettingsFromXml(XmlDocument document)
    {
        ApplicationSettingsBase settings = CurrentSettings;
        if (settings == null || document.DocumentElement == null)
        {
            return;
        }
        XmlNode element = document.DocumentElement.SelectSingleNode(settings.GetType().Name);
        if (element == null)
        {
            return;
        }
        foreach (SettingsProperty property in settings.Properties)
        {
            XmlNode child = element.SelectSingleNode(property.Name);
            if (child == null)
            {
                continue;
            }
            object current = settings[property.Name];
            SettingsPropertyValue value = settings.PropertyValues[property.Name];
            value.SerializedValue = child.InnerText;
            value.Deserialized = false;
            settings[property.Name] = value.PropertyValue;
        }
    }

    // The host under the names the packs give it.
    public C12Host Host { get { return host; } }
    public C12Host Package { get { return host; } }
    public C12Host State { get { return host; } }
    public C12Host Third { get { return host; } }
    public C12Host Context { get { return host; } }
    public C12Host FrameBase { get { return host; } }
    public C12Host Addin { get { return host; } }
    public C12Host b { get { return host; } }
    public C12Host mContext { get { return host; } }
    public C12Host package { get { return host; } }
    public C12Host _applicationObject { get { return host; } }
}
