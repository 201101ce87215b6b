using System.Configuration;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// The base of every feature of this part: the host creates each feature, hands it the host's services (the add-in, the
/// shell, the service bag <see cref="b"/>, Object Explorer, the status bar), binds its commands and event handlers, and
/// reads and writes its settings for the options export and import.
/// </summary>
public abstract class CaptureBase
{
    internal C13Host Host { get; private set; }

    internal AddinContext Addin { get; private set; }

    internal SharedServices Shared { get; private set; }

    internal ObjectExplorerSelection ObjectExplorerService { get; private set; }

    internal StatusStrip StatusBar => Host.StatusStrip;

    internal ServiceBag b { get; private set; }

    /// <summary>The feature's settings (null when it has none).</summary>
    public virtual ApplicationSettingsBase Settings => null;

    internal void Attach(C13Host host)
    {
        Host = host;
        Addin = host.Addin;
        Shared = host.Shared;
        ObjectExplorerService = host.ObjectExplorerService;
        b = host.Services;
    }

    /// <summary>Called once the feature is attached to the host.</summary>
    public virtual void Start()
    {
    }

    /// <summary>Called when SSMS shuts down.</summary>
    public virtual void First()
    {
    }

    public virtual void ReloadSettings()
    {
        Settings?.Reload();
    }

    public void ApplySettings()
    {
        ReloadSettings();
    }

    /// <summary>Writes this feature's settings as one element named after the feature (the options export).</summary>
    public void WriteSettings(XmlTextWriter writer)
    {
        ReadSnippetSettings(writer);
    }

    /// <summary>Reads this feature's settings from the options export file.</summary>
    public void ReadSettings(XmlDocument document)
    {
        LoadFromXml(document);
    }

    public virtual void ReadSnippetSettings(XmlTextWriter writer)
    {
        if (Settings == null)
        {
            return;
        }
        writer.WriteStartElement(C13Host.FeatureName(GetType()));
        foreach (SettingsProperty property in Settings.Properties)
        {
            writer.WriteElementString(property.Name, ToText(property, Settings[property.Name]));
        }
        writer.WriteEndElement();
    }

    /// <summary>A setting's value as its SerializedValue would be (that one is empty under Mono once a value changed).</summary>
    private static string ToText(SettingsProperty property, object value)
    {
        if (value == null)
        {
            return "";
        }
        if (property.SerializeAs == SettingsSerializeAs.Xml)
        {
            System.IO.StringWriter xml = new System.IO.StringWriter();
            new System.Xml.Serialization.XmlSerializer(property.PropertyType).Serialize(xml, value);
            return xml.ToString();
        }
        return System.ComponentModel.TypeDescriptor.GetConverter(property.PropertyType).ConvertToInvariantString(value);
    }

    public virtual void LoadFromXml(XmlDocument document)
    {
        XmlNode feature = document.DocumentElement?.SelectSingleNode(C13Host.FeatureName(GetType()));
        if (Settings == null || feature == null)
        {
            return;
        }
        foreach (XmlNode node in feature.ChildNodes)
        {
            SettingsProperty property = Settings.Properties[node.Name];
            if (property != null)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property) { SerializedValue = node.InnerText };
                Settings[node.Name] = value.PropertyValue;
            }
        }
    }
}
