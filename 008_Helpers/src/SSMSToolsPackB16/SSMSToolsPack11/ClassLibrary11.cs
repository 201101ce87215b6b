/*
 * Provides two immutable tuple types with value equality, a base class that saves and restores an
 * add-in's ApplicationSettings as XML, and a BackgroundWorker subclass that tracks progress and
 * can cancel an attached resource. WriteXml writes each non-null setting as an element with name,
 * value and type children in that order, and ReadXml reads them back by that position. The worker
 * keeps one IDisposable set through SetResource, and both CancelCommand and Dispose release it and
 * clear the field.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

/// <summary>
/// Immutable three-element tuple whose equality and hash come from each element's default
/// EqualityComparer, so it can serve as a dictionary key.
/// </summary>
internal sealed class Triple<T0, T1, T2>
{
    readonly T0 first;
    readonly T1 second;
    readonly T2 third;
    public T0 GetFirst()
    {
        return first;
    }

    public T1 GetSecond()
    {
        return second;
    }

    public T2 GetThird()
    {
        return third;
    }

    public Triple(T0 first, T1 second, T2 third)
    {
        this.first = first;
        this.third = third;
        this.second = second;
    }

    public override bool Equals(object obj)
    {
        Triple<T0, T1, T2> other = obj as Triple<T0, T1, T2>;
        // The == here compares references, since no operator is overloaded. An object of another
        // type, or a Triple with different type arguments, makes the cast yield null and the
        // result false.
        return this == other || (other != null && EqualityComparer<T0>.Default.Equals(first, other.first) && EqualityComparer<T1>.Default.Equals(second, other.second) && EqualityComparer<T2>.Default.Equals(third, other.third));
    }

    public override int GetHashCode()
    {
        // Starts from IntConstants.fi(2) times IntConstants.fi(3), then multiplies by
        // IntConstants.fi(3) and adds each element's hash in turn. Equal triples therefore hash
        // the same, and a null element adds 0. In an unchecked context, overflow wraps around.
        return ((IntConstants.fi(2) * IntConstants.fi(3) + EqualityComparer<T0>.Default.GetHashCode(first)) * IntConstants.fi(3) + EqualityComparer<T1>.Default.GetHashCode(second)) * IntConstants.fi(3) + EqualityComparer<T2>.Default.GetHashCode(third);
    }

    public override string ToString()
    {
        string format = StringTable.fe(11204);
        object[] args = new object[3];
        // Null elements are formatted as empty strings rather than passed as null.
        args[0] = first == null ? (object)"" : first.ToString();
        args[1] = second == null ? (object)"" : second.ToString();
        args[2] = third == null ? (object)"" : third.ToString();
        // A null format provider means the current culture is used.
        return string.Format(null, format, args);
    }
}

/// <summary>
/// Two-element counterpart of Triple with the same equality, hashing and formatting rules.
/// </summary>
internal sealed class Pair<TFirst, TSecond>
{
    readonly TFirst first;
    readonly TSecond second;
    public TFirst GetFirst()
    {
        return first;
    }

    public TSecond GetSecond()
    {
        return second;
    }

    public Pair(TFirst first, TSecond second)
    {
        this.first = first;
        this.second = second;
    }

    public override bool Equals(object obj)
    {
        Pair<TFirst, TSecond> other = obj as Pair<TFirst, TSecond>;
        return this == other || (other != null && EqualityComparer<TFirst>.Default.Equals(first, other.first) && EqualityComparer<TSecond>.Default.Equals(second, other.second));
    }

    public override int GetHashCode()
    {
        return (IntConstants.fi(6) * IntConstants.fi(3) + EqualityComparer<TFirst>.Default.GetHashCode(first)) * IntConstants.fi(3) + EqualityComparer<TSecond>.Default.GetHashCode(second);
    }

    public override string ToString()
    {
        string format = StringTable.fe(11144);
        object[] args = new object[2];
        args[0] = first == null ? (object)"" : first.ToString();
        args[1] = second == null ? (object)"" : second.ToString();
        return string.Format(null, format, args);
    }
}

/// <summary>
/// Base class for persisting an add-in's application settings as XML
/// </summary>
[ComVisible(false)]
public abstract class SettingsSerializerBase
{
    // Fields
    private VsAddIn host;

    // Constructors
    protected SettingsSerializerBase(VsAddIn host)
    {
        this.host = host;
    }

    public virtual void Initialize()
    {
    }

    // Properties
    public VsAddIn Host
    {
        get
        {
            return host;
        }
    }

    /// <summary>
    /// Returns null unless a subclass overrides it, and while it is null both WriteXml and ReadXml
    /// return without doing anything.
    /// </summary>
    public virtual ApplicationSettingsBase ApplicationSettings
    {
        get
        {
            return null;
        }
    }

    public virtual void WriteXml(XmlTextWriter writer)
    {
        if (ApplicationSettings == null)
        {
            return;
        }
        writer.WriteStartElement(StringTable.fe(11172));
        // The attribute value comes from an entry in the settings Context, which ReadXml uses
        // again to locate this element.
        writer.WriteAttributeString(StringTable.fe(11196), ApplicationSettings.Context[StringTable.fe(11187)].ToString());
        // Write settings
        foreach (SettingsProperty property in ApplicationSettings.Properties)
        {
            // Null settings are not written, so a later ReadXml leaves their current values alone.
            if (ApplicationSettings[property.Name] == null)
            {
                continue;
            }
            writer.WriteStartElement(StringTable.fe(11075));
            writer.WriteStartElement(StringTable.fe(11091));
            writer.WriteString(property.Name);
            writer.WriteEndElement();
            writer.WriteStartElement(StringTable.fe(11085));
            // A StringCollection becomes one child element per item, and any other value is
            // written through ToString.
            if (ApplicationSettings[property.Name] is StringCollection)
            {
                foreach (string item in (ApplicationSettings[property.Name] as StringCollection))
                {
                    writer.WriteStartElement(StringTable.fe(11094));
                    writer.WriteString(item);
                    writer.WriteEndElement();
                }
            }
            else
            {
                writer.WriteString(ApplicationSettings[property.Name].ToString());
            }
            writer.WriteEndElement();
            writer.WriteStartElement(StringTable.fe(11196));
            // The assembly-qualified type name is stored so that ReadXml can rebuild the value
            // with the same type.
            writer.WriteString(ApplicationSettings[property.Name].GetType().AssemblyQualifiedName);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    public virtual void ReadXml(XmlDocument document)
    {
        if (ApplicationSettings == null)
        {
            return;
        }
        // The XPath is built from the same Context entry that WriteXml put in the attribute. If no
        // match is found, all settings keep their current values.
        XmlNode settingsNode = document.DocumentElement.SelectSingleNode(StringTable.fe(11117) + ApplicationSettings.Context[StringTable.fe(11133)].ToString() + StringTable.fe(11127));
        if (settingsNode == null)
        {
            return;
        }
        // Read settings back
        foreach (XmlNode settingNode in settingsNode.ChildNodes)
        {
            // Children are read by position: 0 is the name, 1 the value and 2 the type, which
            // matches the order WriteXml writes them in.
            XmlNode valueNode = settingNode.ChildNodes[1], nameNode, typeNode;
            nameNode = settingNode.ChildNodes[0];
            typeNode = settingNode.ChildNodes[2];
            // Entries whose names are no longer defined properties are skipped.
            if (ApplicationSettings.Properties[nameNode.InnerText] == null)
            {
                continue;
            }
            // If the type name can't be resolved after the replacement, Type.GetType returns null
            // and the ChangeType call below throws.
            Type type = Type.GetType(typeNode.InnerText.Replace(StringTable.fe(11016), StringTable.fe(11032)));
            if (type == typeof(StringCollection))
            {
                StringCollection collection = new StringCollection();
                foreach (XmlNode itemNode in settingNode.ChildNodes[1].ChildNodes)
                {
                    collection.Add(itemNode.InnerText);
                }
                ApplicationSettings[nameNode.InnerText] = collection;
            }
            else
            {
                // Text is parsed with the invariant culture. For example, "True" with
                // System.Boolean becomes true.
                ApplicationSettings[nameNode.InnerText] = Convert.ChangeType(valueNode.InnerText, type, CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// Empty hook that subclasses can override to react to a settings reset.
    /// </summary>
    public virtual void OnReset() { }
}

/// <summary>
/// BackgroundWorker that tracks progress and can cancel and release an attached resource
/// </summary>
[ComVisible(false)]
public class SqlCommandWorker : BackgroundWorker
{
    // Fields
    private IDisposable resource;
    private object argument;
    private string title;
    private string status;
    /// <summary>
    /// Holds the percentage from the most recent ProgressChanged event, starting at 0.
    /// </summary>
    private int progressValue;
    // Constructors
    public SqlCommandWorker()
    {
        // Subscribing here keeps ProgressValue in step with every ReportProgress call.
        ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
        status = "";
        title = "";
        ProgressValue = 0;
    }

    void OnProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        ProgressValue = e.ProgressPercentage;
    }

    // Properties
    public object Argument
    {
        get
        {
            return argument;
        }
        set
        {
            argument = value;
        }
    }

    public string Title
    {
        get
        {
            return title;
        }
        set
        {
            title = value;
        }
    }

    public string Status
    {
        get
        {
            return status;
        }
        set
        {
            status = value;
        }
    }

    public int ProgressValue
    {
        get
        {
            return progressValue;
        }
        set
        {
            progressValue = value;
        }
    }

    // Methods
    public void SetResource(IDisposable resource)
    {
        this.resource = resource;
    }

    /// <summary>
    /// A SqlCommand is asked to Cancel before it is disposed. Setting the field to null afterwards
    /// makes a repeated call, or a later Dispose, do nothing to the same resource.
    /// </summary>
    public void CancelCommand()
    {
        if (resource != null)
        {
            if (resource is System.Data.SqlClient.SqlCommand)
            {
                (resource as System.Data.SqlClient.SqlCommand).Cancel();
            }
            resource.Dispose();
            resource = null;
        }
    }

    /// <summary>
    /// Releases the attached resource even if CancelCommand was never called, and the null check
    /// prevents disposing it twice.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (resource != null)
        {
            resource.Dispose();
            resource = null;
        }
        base.Dispose(disposing);
    }
}
