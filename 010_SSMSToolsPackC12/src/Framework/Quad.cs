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

    /// <summary>Writes the pack's settings, one element a setting named "SettingsClass.Setting" (as the settings export
    /// form writes its rows under its Settings element).</summary>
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
        foreach (SettingsProperty property in settings.Properties)
        {
            object serialized = new SettingsPropertyValue(property) { PropertyValue = settings[property.Name] }.SerializedValue;
            writer.WriteElementString(settings.GetType().Name + "." + property.Name, serialized == null ? "" : serialized.ToString());
        }
    }

    public virtual void LoadSettingsFromXml(XmlDocument document)
    {
        ApplicationSettingsBase settings = CurrentSettings;
        if (settings == null || document.DocumentElement == null)
        {
            return;
        }
        foreach (SettingsProperty property in settings.Properties)
        {
            // The export form writes an unticked setting as an empty element: it is not imported.
            XmlNode child = document.SelectSingleNode("//Settings/" + settings.GetType().Name + "." + property.Name);
            if (child == null || child.InnerText == "")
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
