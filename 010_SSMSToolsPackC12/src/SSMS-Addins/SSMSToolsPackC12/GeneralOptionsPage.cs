#pragma warning disable 1591

#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using SSMSToolsPackFeatures.General;

#endregion

[System.Runtime.InteropServices.ComVisible(false)]
public partial class GeneralOptionsPage : Quad
{
    static GeneralOptionsPage()
    {
        // This runs once, before any member of this type is first used, so the shared settings
        // carry this context entry before this page reads them.
        GeneralSettings.Default().Context["ContextKey"] = "ContextValue";
    }

    #region Implementation of IPackClass

    /// <summary>
    ///     Get the settings
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase CurrentSettings
    {
        get { return GeneralSettings.Default(); }
    }

    #endregion

    #region Overridden Methods
    #region Toolbar & Menu

    /// <summary>
    ///     Create our menu entries and toolbar buttons.
    /// </summary>
    private void AddControlsToForm()
    {
        // Without a command bar, no commands or handlers are registered at all.
        if (FrameBase.CommandBar != null)
        {
            // Create Submenu
            var menu = FrameBase.AddCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "Tools.SSMSToolsPack4.Config", "Config", "Manage your SSMSTools Pack Settings", 2,
                                            "");
            menu.AddTo(FrameBase.CommandBar, FrameBase.CommandBar.Controls.Count + 1, true);
            menu.AddEventHandler(this.showSettingsForm);

            var submenu = FrameBase.AddCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "Tools.SSMSToolsPack4.ConfigExport", "Settings Export",
                                               "Settings Export", 2, "");
            submenu.AddTo(FrameBase.CommandBar);
            submenu.AddEventHandler(this.showSettingsExportForm);

            var importSubMenu = FrameBase.AddCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "Tools.SSMSToolsPack4.ConfigImport", "Settings Import");
            importSubMenu.AddTo(FrameBase.CommandBar);
            importSubMenu.AddEventHandler(this.ImportSettings);
        }
    }
    #endregion

    #region CheckUpdates

    /// <summary>
    ///     Checks quietly for updates on a background worker
    /// </summary>
    /// <param name="sender">Not in use.</param>
    /// <param name="e">Not in use.</param>
    private void checkForUpdatesWorker(object sender, DoWorkEventArgs e)
    {
        // Quiet, so that an up-to-date result shows nothing from the background check.
        checkForUpdates(true);
    }

    /// <summary>
    ///     Check for updates and report the result
    /// </summary>
    /// <returns>Returns true if we should update, false if not</returns>
    private bool checkForUpdates()
    {
        return this.checkForUpdates(false);
    }

    /// <summary>
    ///     Check for updates
    /// </summary>
    /// <param name="quietMode">Boolean value determines if we should stay quiet or not.</param>
    /// <returns>Returns true if we should update, false if not</returns>
    private bool checkForUpdates(bool quietMode)
    {
        string versionText = this.RequestRemoteVersion(quietMode);
        if (string.IsNullOrEmpty(versionText))
        {
            versionText = "0.0.0.0";
        }
        // Text that is present but not a valid version string makes this constructor throw.
        Version latestVersion = new Version(versionText);
        Version currentVersion = typeof(GeneralOptionsPage).Assembly.GetName().Version;
        if (latestVersion > currentVersion)
        {
            string message = "A newer version is available.";
            // A higher major part only changes the wording. For example, 3.0 against 2.9 asks the
            // user to read the release notes, and the prompt is otherwise the same.
            if (latestVersion.Major > currentVersion.Major)
            {
                message = string.Concat("A new major version is available.", Environment.NewLine, "Please review the release notes before upgrading.");
            }
            if (MessageBox.Show(string.Concat(message, Environment.NewLine, "Open the download page now?"), "Update check", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                Process.Start("https://downloads.example/");
                return true;
            }
            return false;
        }
        // Quiet mode hides only the up-to-date notice. An available update still prompts the user.
        if (!quietMode)
        {
            MessageBox.Show("You are using the latest version.", "Update check", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        return false;
    }

    /// <summary>
    ///     Returns the latest available version.
    /// </summary>
    /// <returns>the version text</returns>
    public string FetchRemoteVersion()
    {
        return this.RequestRemoteVersion(false);
    }
    #endregion

    #region Import/Export
    /// <summary>
    /// Shows the settings dialog.
    /// </summary>
    /// <returns>dialog result</returns>
    private bool showSettingsForm()
    {
        bool dr;
        using (var dlg = new HostForm2(this))
        {
            dlg.ShowDialog();
        }
        // This returns true whatever the dialog's result was.
        dr = true;
        return dr;
    }

    /// <summary>
    ///  Shows the settings export dialog.
    /// </summary>
    /// <returns>dialog result</returns>
    private bool showSettingsExportForm()
    {
        bool dr;
        using (var dlg = new ExportForm())
        {
            dlg.ShowDialog();
        }
        dr = true;
        return dr;
    }

    /// <summary>
    ///     Export settings into XML file.
    /// </summary>
    /// <param name="xmlPath">The path to the file.</param>
    private void exportSettingsToFile(string xmlPath)
    {
        // The output is UTF-16, and any file already at the path is overwritten. The single
        // "Settings" root holds every pack's output, and import reads that same document.
        using (var xmlWriter = new XmlTextWriter(xmlPath, System.Text.Encoding.Unicode))
        {
            xmlWriter.WriteStartElement("Settings");
            foreach (Quad pack in this.TotalPacksCollection)
            {
                pack.WriteToXmlTextWriter(xmlWriter);
            }
            xmlWriter.WriteEndElement();
        }
    }

    /// <summary>
    ///     Export settings into a XML file chosen by the user
    /// </summary>
    public bool ExportSettings()
    {
        string xmlPath = "";
        using (var fileDialog = new SaveFileDialog())
        {
            fileDialog.Title = "Save settings as...";
            fileDialog.Filter = "XML files (*.xml)|*.xml";
            fileDialog.OverwritePrompt = true;
            fileDialog.RestoreDirectory = false;

            // Cancelling returns false and writes nothing.
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            xmlPath = fileDialog.FileName;
        }
        this.exportSettingsToFile(xmlPath);
        return true;
    }

    /// <summary>
    ///     Import settings from XML file
    /// </summary>
    public bool ImportSettings()
    {
        string xmlPath = "";
        using (var fileDialog = new OpenFileDialog())
        {
            fileDialog.Title = "Select XML file...";
            fileDialog.Filter = "XML files|*.xml";
            fileDialog.Multiselect = false;
            fileDialog.RestoreDirectory = false;

            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            xmlPath = fileDialog.FileName;
        }
        var xmlDoc = new XmlDocument();
        // With no resolver, references to an external DTD or external entities in the imported
        // file are not fetched.
        xmlDoc.XmlResolver = null;
        // A malformed file throws here, before any pack has read anything.
        xmlDoc.Load(xmlPath);
        // Every pack reads the document before any pack saves. A failure during reading therefore
        // leaves all persisted settings unsaved.
        foreach (Quad pack in this.TotalPacksCollection)
        {
            pack.ReadFromXmlDocument(xmlDoc);
        }
        foreach (Quad pack in this.TotalPacksCollection)
        {
            // Packs without a settings object still read the document, but they are neither saved
            // nor notified.
            if (pack.CurrentSettings != null)
            {
                pack.CurrentSettings.Save();
                pack.AfterSettingsLoadingOrChanged();
            }
        }
        return true;
    }
    #endregion

    #region Static

    /// <summary>
    /// if set to true, the addins manager menu is the top most menu, else it's before the tools menu.
    /// </summary>
    public static bool MenuOnTop
    {
        get { return GeneralSettings.Default().IsMenuOnTop; }
    }

    /// <summary>
    /// get the setting that defines the visibility property of the toolbar.
    /// </summary>
    /// <returns>value of the setting</returns>
    public static bool ToolbarVisible
    {
        get { return GeneralSettings.Default().ToolbarVisible; }
    }

    /// <summary>
    ///     Returns true if the user enabled built in logging within the options screen.
    /// </summary>
    /// <returns>bool true - logging enabled</returns>
    public static bool LoggingEnabled
    {
        get { return GeneralSettings.Default().LoggingEnabled; }
    }

    /// <summary>
    ///     Returns the user email if supplied or an empty string if not.
    /// </summary>
    /// <returns>the user email if supplied or an empty string</returns>
    public static string UserEmail
    {
        get { return GeneralSettings.Default().UserEmail; }
    }

    /// <summary>
    ///     Returns the log file directory, creating a default one if none is supplied.
    /// </summary>
    /// <returns>the log file directory</returns>
    public static string LogDirectory
    {
        get
        {
            // Only an empty string counts as unset, and the default chosen here is saved. A
            // configured directory that no longer exists is recreated, not replaced by the
            // default.
            if (GeneralSettings.Default().LogDirectory == "")
            {
                GeneralSettings.Default().LogDirectory = GetDefaultLogFileDir();
                GeneralSettings.Default().Save();
            }
            else if (!Directory.Exists(GeneralSettings.Default().LogDirectory))
            {
                Directory.CreateDirectory(GeneralSettings.Default().LogDirectory);
            }
            return GeneralSettings.Default().LogDirectory;
        }
    }

    /// <summary>
    ///     Builds a default log file directory
    /// </summary>
    /// <returns>string containing the log file path</returns>
    private static string GetDefaultLogFileDir()
    {
        string mydocs = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        if (string.IsNullOrEmpty(mydocs))
        {
            // Without a documents folder no log path can be built, so this throws instead of using
            // another location.
            throw new DirectoryNotFoundException("MyDocuments Folder not found" + Environment.NewLine + "Can't load Pack...");
        }
        mydocs = Path.Combine(mydocs, "SSMSToolBuiltInLogs");
        if (!Directory.Exists(mydocs))
        {
            Directory.CreateDirectory(mydocs);
        }
        return mydocs;
    }

    #endregion

    #region Hashing
    /// <summary>
    ///     Removes the marker from the text, if present.
    /// </summary>
    /// <param name="text">The text</param>
    /// <returns>The text without the marker</returns>
    private string doSomeMagic(string text)
    {
        // Only the first occurrence is removed. The number of characters removed is looked up, not
        // taken from the marker's length.
        int index = text.IndexOf("<marker>");
        if (index < 0)
        {
            return text;
        }
        return text.Remove(index, ConstantLookup.GetInt(352));
    }

    /// <summary>
    ///     Computes the hash code of a file's content without the marker
    /// </summary>
    /// <param name="fileName">The file</param>
    /// <returns>Modified HashCode</returns>
    private int EncryptedHashCode(string fileName)
    {
        // The result depends on the runtime's string hashing. It is only comparable with hashes
        // computed by the same runtime.
        return this.doSomeMagic(File.ReadAllText(fileName)).GetHashCode();
    }

    #endregion
    #endregion
}
