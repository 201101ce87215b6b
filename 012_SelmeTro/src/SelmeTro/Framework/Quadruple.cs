using System;
using System.Configuration;
using System.Xml;

/// <summary>
/// Base of every SelmeTro feature. <see cref="SelmeTroHost"/> creates the features, hands each the host
/// (<see cref="b"/>, which the features also reach as Owner, Host, Package, SSMS and ssmsPackage) and binds the
/// feature's command methods (<see cref="SelmeTroCommands"/>). A feature names its settings under one of four
/// names; <see cref="FeatureSettings"/> is whichever it gives.
/// </summary>
public abstract class Quadruple
{
    internal SelmeTroHost b;

    public virtual ApplicationSettingsBase Settings => null;

    public virtual ApplicationSettingsBase ApplicationSettings => null;

    public virtual ApplicationSettingsBase CurrentSettings => null;

    public virtual ApplicationSettingsBase SettingsObject => null;

    internal ApplicationSettingsBase FeatureSettings => Settings ?? ApplicationSettings ?? CurrentSettings ?? SettingsObject;

    internal SelmeTroHost Owner => b;

    internal SelmeTroHost Host => b;

    internal SelmeTroHost Package => b;

    internal SelmeTroHost SSMS => b;

    internal SelmeTroHost ssmsPackage => b;

    /// <summary>Called by the host once the feature has its host (<see cref="b"/>): the feature hooks its events.</summary>
    internal virtual void Attach()
    {
    }

    /// <summary>Reads the feature's settings again.</summary>
    public virtual void Reload()
    {
        FeatureSettings?.Reload();
    }

    /// <summary>Refreshes the feature after one of its dialogs changed what it shows.</summary>
    internal void First()
    {
        Reload();
    }

    /// <summary>Sets the feature's settings to their defaults, then to the values <paramref name="doc"/> holds.</summary>
    public virtual void WriteXml(XmlDocument doc)
    {
        ApplicationSettingsBase settings = FeatureSettings;
        if (settings == null)
        {
            return;
        }
        settings.Reset();
        XmlElement root = doc?.DocumentElement;
        if (root == null)
        {
            return;
        }
        foreach (SettingsProperty property in settings.Properties)
        {
            XmlNode node = root.SelectSingleNode(property.Name);
            if (node != null)
            {
                settings.PropertyValues[property.Name].SerializedValue = node.InnerText;
                settings.PropertyValues[property.Name].Deserialized = false;
            }
        }
        settings.Save();
    }

    /// <summary>Writes the feature's settings to <paramref name="writer"/>, one element a setting.</summary>
    public virtual void ReadXml(XmlTextWriter writer)
    {
        ApplicationSettingsBase settings = FeatureSettings;
        if (settings == null)
        {
            return;
        }
        writer.WriteStartElement(GetType().Name);
        foreach (SettingsProperty property in settings.Properties)
        {
            object value = settings[property.Name];
            SettingsPropertyValue serialized = settings.PropertyValues[property.Name];
            writer.WriteElementString(property.Name, Convert.ToString(serialized?.SerializedValue ?? value));
        }
        writer.WriteEndElement();
    }
}
