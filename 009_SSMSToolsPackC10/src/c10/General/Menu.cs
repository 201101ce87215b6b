using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using EnvDTE80;
using SSMSToolsPackFeatures.General;
using SSMSToolsPackFeatures.Properties;

[ComVisible(false)]
public partial class OptionsPage : Twin
{
    /// <summary>
    /// Returns the general settings of the add-in.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get { return GeneralSettings.Default(); }
    }

    /// <summary>
    /// Creates the add-in menu entries.
    /// </summary>
    private void CreateMenu()
    {
        // Without a main menu no buttons are created.
        if (Host.Menus.MainMenu == null)
            return;

        var btnSettings = Host.Menus.Commands.CreateButton(vsCommandControlType.vsCommandControlTypeButton,
            Resources.Menu_CreateMenu_Enabled, Resources.Menu_CreateMenu_Enabled, Resources.Menu_CreateMenu_Enabled,
            1, "");

        // Count + 1 places the entry after all existing controls.
        btnSettings.AddInMenu(Host.Menus.MainMenu, Host.Menus.MainMenu.Controls.Count + 1, true);
        btnSettings.AddClickHandler(new Binding.ClickHandler(ShowMainConfigurationForm));

        var btnAbout = Host.Menus.Commands.CreateButton(vsCommandControlType.vsCommandControlTypeButton,
            Resources.Menu_CreateMenu_Help, Resources.Menu_CreateMenu_Help, Resources.Menu_CreateMenu_Help, 0, "");

        btnAbout.AddInMenu(Host.Menus.MainMenu);
        btnAbout.AddClickHandler(new Binding.ClickHandler(OnAbout));

        var btnUpdate = Host.Menus.Commands.CreateButton(vsCommandControlType.vsCommandControlTypeButton,
            Resources.Menu_CreateMenu_Settings, Resources.Menu_CreateMenu_Settings);

        btnUpdate.AddInMenu(Host.Menus.MainMenu);
        btnUpdate.AddClickHandler(new Binding.ClickHandler(UpdateMenu));
    }

    /// <summary>
    /// Checks silently for a newer version in a background thread
    /// </summary>
    private void CheckForUpdatesInBackground(object sender, DoWorkEventArgs e)
    {
        // Silent mode, so a background check shows nothing when no update exists.
        UpdateMenu(true);
    }

    /// <summary>
    /// Checks for a newer version and reports the result
    /// </summary>
    /// <returns>True when the releases page was opened, otherwise false</returns>
    private bool UpdateMenu()
    {
        return UpdateMenu(false);
    }

    /// <summary>
    /// Checks for a newer version
    /// </summary>
    /// <returns>True when the releases page was opened, otherwise false</returns>
    private bool UpdateMenu(bool silentMode)
    {
        var remoteVersion = FetchRemoteVersion(silentMode);

        //no version received
        if (string.IsNullOrEmpty(remoteVersion))
            remoteVersion = Resources.Misc_url_releases;

        // The string must parse as two to four numeric parts, or the constructor throws.
        var currentVersion = new Version(remoteVersion);

        var localStorageVersion = typeof (OptionsPage).Assembly.GetName().Version;
        if (currentVersion > localStorageVersion)
        {
            var msg = Resources.Misc_url_message;
            // A higher major part gets a different message, e.g. remote 5.0 against local 4.9.
            if (currentVersion.Major > localStorageVersion.Major)
                msg = Resources.Misc_url_message2 + Environment.NewLine + Resources.Misc_url_message3;

            if (
                MessageBox.Show(msg + Environment.NewLine + Resources.Misc_url_messageQuit,
                    Resources.Menu_UpdateMenu_title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) !=
                DialogResult.Yes) 
                return false;

            // This is reached only when the user answers Yes, which is the only path that returns
            // true.
            System.Diagnostics.Process.Start(Resources.url_releases);
            return true;
        }

        // Silent mode hides only the "already newest" message; a newer version is still offered.
        if (!silentMode)
        {
            //no need to update
            MessageBox.Show(Resources.Menu_UpdateMenu_Already_updated_to_the_newest_version_,
                Resources.Menu_UpdateMenu_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        return false;
    }

    /// <summary>
    /// Shows the General configuration form.
    /// </summary>
    /// <returns>Always true</returns>
    private bool ShowMainConfigurationForm()
    {
        using (EventSource frmGeneralSettings = new EventSource(this))
            frmGeneralSettings.ShowDialog();
        return true;
    }

    /// <summary>
    /// On OnAbout Event
    /// </summary>
    /// <returns>Always true</returns>
    private bool OnAbout()
    {
        using (var frmAbout = new AboutForm())
            frmAbout.ShowDialog();
        return true;
    }

    /// <summary>
    /// Writes the settings of all option pages to an XML file
    /// </summary>
    /// <param name="file">Path of the XML file.</param>
    private void ExportSettingsToFile(string file)
    {
        // Disposing the writer closes the file; the output is UTF-16.
        using (var writer = new XmlTextWriter(file, Encoding.Unicode))
        {
            // A single Config root wraps the output of every page, so each page writes only
            // elements inside it.
            writer.WriteStartElement("Config");

            foreach (Twin page in Host.OptionsPages)
                page.SaveSettings(writer);

            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Export the settings of all option pages to XML file
    /// </summary>
    /// <returns>True on success, otherwise false</returns>
    public bool ExportSettings()
    {
        string filePath = "";
        using (var fileDialog = new SaveFileDialog())
        {
            fileDialog.Title = Resources.Menu_ExportToXML_Save_file_as;
            fileDialog.RestoreDirectory = false;
            fileDialog.Filter = Resources.Menu_ExportToXML_Config_files___;
            fileDialog.OverwritePrompt = true;

            // On cancel nothing is written and false is returned.
            if (fileDialog.ShowDialog() != DialogResult.OK)
                return false;

            // The path is kept outside the dialog's scope so the dialog is disposed before the
            // file is written.
            filePath = fileDialog.FileName;
        }

        ExportSettingsToFile(filePath);
        return true;
    }

    /// <summary>
    /// Import the settings of all option pages from a custom file
    /// </summary>
    /// <returns>True on success, otherwise false</returns>
    public bool ImportSettings()
    {
        string filePath = "";
        using (var fileDialog = new OpenFileDialog())
        {
            fileDialog.Title = Resources.Menu_ImportFromCustomFile_Select_installation_file;
            fileDialog.RestoreDirectory = false;
            fileDialog.Filter = Resources.Menu_ImportFromCustomFile_Settings_files__gen_;
            fileDialog.Multiselect = false;

            if (fileDialog.ShowDialog() != DialogResult.OK)
                return false;

            filePath = fileDialog.FileName;
        }

        var document = new XmlDocument();
        // With no resolver, the document loads nothing that the file refers to outside itself.
        document.XmlResolver = null;
        document.Load(filePath);

        // Every page loads before any page saves, so saving in this method starts only after all
        // loads return.
        foreach (Twin page in Host.OptionsPages)
            page.LoadSettings(document);

        foreach (Twin page in Host.OptionsPages)
        {
            // Pages without settings are skipped, because there is nothing to save or refresh.
            if (page.Settings != null)
            {
                page.Settings.Save();
                page.RefreshSettings();
            }
        }

        return true;
    }

    /// <summary>
    /// Returns the latest published version
    /// </summary>
    public string GetRemoteVersion()
    {
        return FetchRemoteVersion(false);
    }

    /// <summary>
    /// Returns the IsMenuOnTop boolean.
    /// </summary>
    public static bool IsMenuOnTop => GeneralSettings.Default().IsMenuOnTop;

    /// <summary>
    /// Returns the ToolbarVisible boolean.
    /// </summary>
    public static bool ToolbarVisible => GeneralSettings.Default().ToolbarVisible;

    /// <summary>
    /// Returns the LoggingEnabled boolean.
    /// </summary>
    public static bool LoggingEnabled => GeneralSettings.Default().LoggingEnabled;

    /// <summary>
    /// Returns the user e-mail.
    /// </summary>
    public static string UserEmail => GeneralSettings.Default().UserEmail;

    /// <summary>
    /// Returns the path to the log directory.
    /// </summary>
    public static string LogDirectory
    {
        get
        {
            // An empty setting falls back to the add-in folder and saves it, so later calls take
            // the other branch.
            if (GeneralSettings.Default().LogDirectory == "")
            {
                GeneralSettings.Default().LogDirectory = GetSqlToolsPackFeaturesPath();
                GeneralSettings.Default().Save();
            }
            else if (!Directory.Exists(GeneralSettings.Default().LogDirectory))
                Directory.CreateDirectory(GeneralSettings.Default().LogDirectory);
            return GeneralSettings.Default().LogDirectory;
        }
    }

    /// <summary>
    /// Returns the add-in folder below the user's application data, creating it when missing.
    /// </summary>
    private static string GetSqlToolsPackFeaturesPath()
    {
        string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        // Without an application data folder there is no default log location, so this throws.
        if (string.IsNullOrEmpty(path))
            throw new DirectoryNotFoundException("The application data folder could not be found." + Environment.NewLine + "The log directory cannot be created.");

        path = Path.Combine(path, "SSMSToolsPack");
        if (!Directory.Exists(path))
            Directory.CreateDirectory(path);
        return path;
    }
}
