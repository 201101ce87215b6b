/*
 * Saves application settings to XML and loads them back, and runs background work that can be
 * cancelled. A subclass of SettingsSerializerBase supplies AppSettings. WriteSettings writes one
 * SettingsProvider element, named by the settings' SettingsKey, with a Setting for each non-null
 * property giving its key, its value and the value's assembly-qualified type name. ReadSettings
 * finds that element by name and converts each value back to its type. SqlBackgroundWorker holds a
 * title, a description, a tag and the last reported progress, plus one disposable object that it
 * cancels or disposes.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Configuration;
using System.Xml;

[System.Runtime.InteropServices.ComVisible(false)]
public abstract class SettingsSerializerBase
{
	private AddInConnector m_source;
	protected SettingsSerializerBase(AddInConnector source)
	{
		m_source = source;
	}
	public AddInConnector Source
	{
		get
		{
			return m_source;
		}
	}
	public virtual void Initialize()
	{
	}
	/// <summary>
	/// Returns null here, so WriteSettings and ReadSettings do nothing until a subclass overrides
	/// this property.
	/// </summary>
	public virtual ApplicationSettingsBase AppSettings
	{
		get
		{
			return null;
		}
	}
	public virtual void WriteSettings(XmlTextWriter writer)
	{
		ApplicationSettingsBase obj = AppSettings;
		if (obj == null)
		{
			return;
		}
		writer.WriteStartElement("SettingsProvider");
		writer.WriteAttributeString("name", AppSettings.Context["SettingsKey"].ToString());
		var properties = AppSettings.Properties.GetEnumerator();
		while (properties.MoveNext())
		{
			SettingsProperty property = (SettingsProperty)properties.Current;
			// Null values are not written, so on read such a setting keeps its current value.
			if (AppSettings[property.Name] == null)
				continue;
			writer.WriteStartElement("Setting");
			writer.WriteStartElement("Key");
			writer.WriteString(property.Name);
			writer.WriteEndElement();
			writer.WriteStartElement("Value");
			// A StringCollection is written as one ArrayItem per string so that ReadSettings can
			// rebuild it item by item; any other value is written with ToString.
			if (AppSettings[property.Name] is StringCollection)
			{
				var items = (AppSettings[property.Name] as StringCollection).GetEnumerator();
				while (items.MoveNext())
				{
					String item = items.Current;
					writer.WriteStartElement("ArrayItem");
					writer.WriteString(item);
					writer.WriteEndElement();
				}
			}
			else
				writer.WriteString(AppSettings[property.Name].ToString());
			writer.WriteEndElement();
			// ReadSettings reads a Setting's children by position (0 key, 1 value, 2 type), so
			// these three elements must keep this order.
			writer.WriteStartElement("name");
			writer.WriteString(AppSettings[property.Name].GetType().AssemblyQualifiedName);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}
	public virtual void ReadSettings(XmlDocument document)
	{
		if (AppSettings == null)
			return;
		XmlNode provider = document.DocumentElement.SelectSingleNode("SettingsProvider[@name='" + AppSettings.Context["SettingsKey"].ToString() + "']");
		if (provider == null)
			return;
		var settings = provider.ChildNodes.GetEnumerator();
		while (settings.MoveNext())
		{
			XmlNode setting = (XmlNode)settings.Current;
			XmlNode nameNode = setting.ChildNodes[0];
			// A key that is not a declared property of these settings is skipped.
			if (AppSettings.Properties[nameNode.InnerText] == null)
				continue;
			XmlNode valueNode = setting.ChildNodes[1];
			XmlNode typeNode = setting.ChildNodes[2];
			Type type = Type.GetType(typeNode.InnerText.Replace("System.Collections.Specialized.StringCollection", "System.Collections.Specialized.StringCollection"));
			// Other types go through Convert.ChangeType with the invariant culture, so "42" with
			// System.Int32 becomes 42; the type must implement IConvertible.
			if (type == typeof(StringCollection))
			{
				StringCollection collection = new StringCollection();
				var items = setting.ChildNodes[1].ChildNodes.GetEnumerator();
				while (items.MoveNext())
				{
					XmlNode item = (XmlNode)items.Current;
					collection.Add(item.InnerText);
				}
				AppSettings[nameNode.InnerText] = (Object)collection;
			}
			else
				AppSettings[nameNode.InnerText] = Convert.ChangeType(valueNode.InnerText, type, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
	public virtual void Finish()
	{
	}
}
[System.Runtime.InteropServices.ComVisible(false)]
public class SqlBackgroundWorker : BackgroundWorker
{
	private IDisposable disposingObject;
	private Object m_result;
	private String m_statusText;
	private String m_initialStatusText;
	private int m_progressPercentage;
	public SqlBackgroundWorker()
	{
		m_progressPercentage = 0;
		m_statusText = "";
		m_initialStatusText = "";
		// This handler keeps ProgressPercent in step with each ReportProgress call, so the next
		// report overwrites any value set through the property.
		this.ProgressChanged += new ProgressChangedEventHandler(this.OnProgressChanged);
	}
	// Cache the progress percentage so that it is preserved.
	private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
	{
		m_progressPercentage = e.ProgressPercentage;
	}
	public Object Tag
	{
		get
		{
			return m_result;
		}
		set
		{
			m_result = value;
		}
	}
	public String Title
	{
		get
		{
			return m_statusText;
		}
		set
		{
			m_statusText = value;
		}
	}
	public String Description
	{
		get
		{
			return m_initialStatusText;
		}
		set
		{
			m_initialStatusText = value;
		}
	}
	public int ProgressPercent
	{
		get
		{
			return m_progressPercentage;
		}
		set
		{
			m_progressPercentage = value;
		}
	}
	/// <summary>
	/// Sets the object to be disposed when the work is cancelled.
	/// </summary>
	public void SetCommand(IDisposable disposable)
	{
		disposingObject = disposable;
	}
	/// <summary>
	/// Cancels and disposes the object set by SetCommand.
	/// </summary>
	public void CancelCommand()
	{
		if (null != disposingObject)
		{
			// A SqlCommand is cancelled explicitly before it is disposed.
			if (disposingObject is System.Data.SqlClient.SqlCommand cmd)
			{
				cmd.Cancel();
			}
			disposingObject.Dispose();
			// Clearing the field keeps Dispose from disposing the same object a second time.
			disposingObject = null;
		}
	}
	protected override void Dispose(bool disposing)
	{
		if (null != disposingObject)
		{
			disposingObject.Dispose();
			disposingObject = null;
		}
		base.Dispose(disposing);
	}
}
