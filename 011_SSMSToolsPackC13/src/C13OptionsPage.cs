/*
 * Backs a general options page that reads the shared default general settings and offers update
 * checks, settings export and import, and log folder handling. The update check turns the text
 * from FetchLatestVersion into a Version, using a table string when that text is null or empty,
 * and prompts the user when it is newer than this assembly's version. Export writes one root XML
 * element and lets each feature in the host write its settings inside it. Import loads an XML file
 * and lets each feature read it, then saves and applies settings for each feature whose Settings
 * is not null. The static properties read from the same shared settings object.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;

[ComVisible(false)]
public partial class C13OptionsPage : CaptureBase
{
    /// <summary>
    /// Runs once, before the type is first used, and stores a table string under a table key in the
    /// shared settings context.
    /// </summary>
    static C13OptionsPage()
    {
        SSMSToolsPackFeatures.General.GeneralSettings.Default().Context[StringTable.Get(35188)] = StringTable.Get(35198);
    }

    /// <summary>
    /// Finds the first occurrence of a table-supplied marker and removes a fixed-length run
    /// starting there. The text comes back unchanged when the index is below the table bound;
    /// IndexOf gives -1 when the marker is absent. Remove throws ArgumentOutOfRangeException when
    /// the marker sits closer to the end than the removal length.
    /// </summary>
    private string StripMarker(string text)
    {
        int @int = text.IndexOf(StringTable.Get(34927));
        if (@int < TableAccessor.IntAt(0))
        {
            return text;
        }
        return text.Remove(@int, TableAccessor.IntAt(352));
    }

    public override ApplicationSettingsBase Settings
    {
        get
        {
            return SSMSToolsPackFeatures.General.GeneralSettings.Default();
        }
    }

    /// <summary>
    /// Runs on the background worker's thread, so any dialogs from the check open there, and the
    /// result is dropped.
    /// </summary>
    private void CheckForUpdatesWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        this.CheckForUpdates(TableAccessor.IntAt(1) != 0);
    }

    private bool CheckForUpdatesNow()
    {
        return this.CheckForUpdates(TableAccessor.IntAt(0) != 0);
    }

    /// <summary>
    /// Returns true only when a newer version is found and the user's answer matches the table
    /// entry that leads to Process.Start. new Version throws when the text cannot be parsed.
    /// </summary>
    private bool CheckForUpdates(bool silent)
    {
        bool flag;
        string text = this.FetchLatestVersion(silent);
        if (!string.IsNullOrEmpty(text))
        {
            flag = true;
        }
        else
        {
            flag = false;
        }
        if (!flag)
        {
            text = StringTable.Get(35589);
        }
        Version version = new Version(text);
        Version version2 = typeof(C13OptionsPage).Assembly.GetName().Version;
        if (version > version2)
        {
            string text2;
            if (version.Major > version2.Major)
            {
                text2 = StringTable.Get(35648) + Environment.NewLine + StringTable.Get(35703);
            }
            else
            {
                text2 = StringTable.Get(35597);
            }
            if ((int)MessageBox.Show(text2 + Environment.NewLine + StringTable.Get(35497), StringTable.Get(35516), (MessageBoxButtons)TableAccessor.IntAt(7), (MessageBoxIcon)TableAccessor.IntAt(43)) == TableAccessor.IntAt(41))
            {
                Process.Start(StringTable.Get(35550));
                return TableAccessor.IntAt(1) != 0;
            }
            return TableAccessor.IntAt(0) != 0;
        }
        else
        {
            // The up-to-date notice appears only when the caller did not ask for a silent check.
            if (!silent)
            {
                MessageBox.Show(StringTable.Get(35332), StringTable.Get(35516), (MessageBoxButtons)TableAccessor.IntAt(0), (MessageBoxIcon)TableAccessor.IntAt(43));
            }
            return TableAccessor.IntAt(0) != 0;
        }
    }

    /// <summary>
    /// Reports the fixed table flag whatever the dialog returns; the using block disposes the form.
    /// </summary>
    private bool ShowEventTargetDialog()
    {
        bool result;
        using (EventTarget eventTarget = new EventTarget(this))
        {
            eventTarget.ShowDialog();
            result = TableAccessor.IntAt(1) != 0;
        }
        return result;
    }

    private bool ShowXmlExportDialog()
    {
        bool result;
        using (XmlExportForm xmlExportForm = new XmlExportForm())
        {
            xmlExportForm.ShowDialog();
            result = TableAccessor.IntAt(1) != 0;
        }
        return result;
    }

    /// <summary>
    /// Writes UTF-16 XML, and the feature order sets the element order. If a feature throws, the
    /// writer is still disposed, which can leave a partial file.
    /// </summary>
    private void ExportSettings(string fileName)
    {
        using (XmlTextWriter xmlTextWriter = new XmlTextWriter(fileName, Encoding.Unicode))
        {
            xmlTextWriter.WriteStartElement(StringTable.Get(35351));
            foreach (CaptureBase feature in base.Host.Features)
            {
                feature.WriteSettings(xmlTextWriter);
            }
            xmlTextWriter.WriteEndElement();
        }
    }

    public bool ExportSettingsDialog()
    {
        bool result = TableAccessor.IntAt(0) != 0;
        string text = "";
        using (SaveFileDialog saveFileDialog = new SaveFileDialog())
        {
            saveFileDialog.Title = StringTable.Get(35386);
            saveFileDialog.Filter = StringTable.Get(35402);
            saveFileDialog.OverwritePrompt = (TableAccessor.IntAt(1) != 0);
            saveFileDialog.RestoreDirectory = (TableAccessor.IntAt(0) != 0);
            // Gives up unless the dialog result matches the table entry. The file name is kept so
            // that the export can run after the dialog is disposed.
            if ((int)saveFileDialog.ShowDialog() != TableAccessor.IntAt(1))
            {
                return result;
            }
            text = saveFileDialog.FileName;
        }
        this.ExportSettings(text);
        result = (TableAccessor.IntAt(1) != 0);
        return result;
    }

    public bool ImportSettingsDialog()
    {
        bool result = TableAccessor.IntAt(0) != 0;
        string text = "";
        using (OpenFileDialog openFileDialog = new OpenFileDialog())
        {
            openFileDialog.Title = StringTable.Get(35434);
            openFileDialog.Filter = StringTable.Get(35450);
            openFileDialog.RestoreDirectory = (TableAccessor.IntAt(0) != 0);
            openFileDialog.Multiselect = (TableAccessor.IntAt(0) != 0);
            if ((int)openFileDialog.ShowDialog() != TableAccessor.IntAt(1))
            {
                return result;
            }
            text = openFileDialog.FileName;
        }
        // Load throws on a missing file or malformed XML before any feature sees the settings.
        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.Load(text);
        // Every feature reads before any saves, so a failure while reading leaves all stored
        // settings untouched.
        foreach (CaptureBase feature in base.Host.Features)
        {
            feature.ReadSettings(xmlDocument);
        }
        foreach (CaptureBase feature2 in base.Host.Features)
        {
            if (feature2.Settings != null)
            {
                // Saves before applying, so applied values match what is stored.
                feature2.Settings.Save();
                feature2.ApplySettings();
            }
        }
        result = (TableAccessor.IntAt(1) != 0);
        return result;
    }

    public string GetLatestVersion()
    {
        return this.FetchLatestVersion(TableAccessor.IntAt(0) != 0);
    }

    public static bool MenuOnTop
    {
        get
        {
            return SSMSToolsPackFeatures.General.GeneralSettings.Default().IsMenuOnTop;
        }
    }

    public static bool ToolbarVisible
    {
        get
        {
            return SSMSToolsPackFeatures.General.GeneralSettings.Default().ToolbarVisible;
        }
    }

    public static bool LoggingEnabled
    {
        get
        {
            return SSMSToolsPackFeatures.General.GeneralSettings.Default().LoggingEnabled;
        }
    }

    public static string UserEmail
    {
        get
        {
            return SSMSToolsPackFeatures.General.GeneralSettings.Default().UserEmail;
        }
    }

    /// <summary>
    /// An empty setting is filled with the default path, which GetDefaultLogDirectory has already
    /// created, and saved. A non-empty path that is missing gets created on each read.
    /// </summary>
    public static string LogDirectory
    {
        get
        {
            if (SSMSToolsPackFeatures.General.GeneralSettings.Default().LogDirectory == "")
            {
                SSMSToolsPackFeatures.General.GeneralSettings.Default().LogDirectory = C13OptionsPage.GetDefaultLogDirectory();
                SSMSToolsPackFeatures.General.GeneralSettings.Default().Save();
            }
            else if (!Directory.Exists(SSMSToolsPackFeatures.General.GeneralSettings.Default().LogDirectory))
            {
                Directory.CreateDirectory(SSMSToolsPackFeatures.General.GeneralSettings.Default().LogDirectory);
            }
            return SSMSToolsPackFeatures.General.GeneralSettings.Default().LogDirectory;
        }
    }

    private static string GetDefaultLogDirectory()
    {
        // The special folder comes from a table entry. An empty result throws rather than yielding
        // a relative path.
        string text = Environment.GetFolderPath((Environment.SpecialFolder)TableAccessor.IntAt(262));
        if (string.IsNullOrEmpty(text))
        {
            throw new DirectoryNotFoundException(StringTable.Get(36262) + Environment.NewLine + StringTable.Get(36299));
        }
        text = Path.Combine(text, StringTable.Get(36332));
        if (!Directory.Exists(text))
        {
            Directory.CreateDirectory(text);
        }
        return text;
    }

    /// <summary>
    /// Files that differ only in the stripped run produce the same hash.
    /// </summary>
    private int GetFileHash(string fileName)
    {
        return this.StripMarker(File.ReadAllText(fileName)).GetHashCode();
    }
}
