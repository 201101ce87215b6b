/*
 * Handles license import, removal and expiry reminders, keeping persisted state in the shared
 * LicensingSettings singleton. The methods read installPath, componentName, useLocalSource,
 * requiredVersion and referenceTime, so these fields must be set before the methods that use them
 * are called. SqlTextLookup over installPath resolves license data for ImportLicense and
 * ImportFromStore, which both pass their result to CheckLicense, and it checks the component index
 * in Third. ShowExpiryReminder reads and writes the last-shown tick count in the settings so that
 * each reminder threshold shows the dialog once. Two helpers read the registry: one looks at
 * uninstall records, the other reads the machine identifier.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SSMSToolsPackFeatures.Licensing;

[ComVisible(false)]
public partial class LicenseChecker : CaptureBase
{
    /// <summary>
    /// Handed out as-is by GetDetails.
    /// </summary>
    private IDictionary<string, string> _UserVariables;
    /// <summary>
    /// Chooses between GetValue and GetName when ImportLicense resolves its data.
    /// </summary>
    internal bool useLocalSource;
    internal bool isInitialized;
    /// <summary>
    /// Only the Major part is compared, in ShowExpiryReminder.
    /// </summary>
    internal System.Version requiredVersion;

    /// <summary>
    /// Runs once, before the type is first used, so the settings context carries this key before
    /// any instance reads it.
    /// </summary>
    static LicenseChecker()
    {
        LicensingSettings.GetInstance().Context["SSMSToolsXmlPublicKey"] = "RentaLio.PublicKey.xml";
    }

    private string _Type;
    private string _FilePath;
    internal string installPath;
    internal string componentName;
    internal string lastCheckResult;
    /// <summary>
    /// Target date that ShowExpiryReminder counts days toward.
    /// </summary>
    internal System.DateTime referenceTime;


    /// <summary>
    /// Returns the synchronized singleton, so every LicenseChecker shares one settings instance.
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase Settings {
        get { return LicensingSettings.GetInstance(); }
    }
    /// <summary>
    /// Opens a purchase web page through the default URL handler.
    /// </summary>
    internal void First()
    {
        System.Diagnostics.Process.Start("https://www.vendor.example/buy");
    }

    /// <summary>
    /// Deletes the license file only when _FilePath is not the empty string; a failed delete
    /// becomes a new exception with a contact message.
    /// </summary>
    internal void Third()
    {
        if (this._FilePath != "") {
            try
            {
                System.IO.File.Delete(this._FilePath);
            }
            catch
            {
                throw new System.Exception("We could not delete the existing license. Please try to do it manually, after restarting the application." + System.Environment.NewLine + "If the issue persists please contact us at support@vendor.example");
            }

            string message = "The license could not be deleted because the following information is missing" + System.Environment.NewLine
                + " - Current version" + System.Environment.NewLine
                + " - License version " + this.componentName + ", located in " + this.installPath + System.Environment.NewLine
                + "Please try to delete the license manually.";
            // Any exception in the lookup, and any index below 1, ends in the same exception
            // carrying the message above.
            try
            {
                if (new SqlTextLookup(this.installPath).GetIndex(this.componentName) < 1)
                    throw new System.Exception(message);
            }
            catch 
            {
                 throw new System.Exception(message);
            }
        }
    }

    /// <summary>
    /// Resolves licensingData to a path with the lookup method picked by useLocalSource, then
    /// validates that path.
    /// </summary>
    internal void ImportLicense(string licensingData)
    {
        string filepath = @"";
        if (this.useLocalSource)
            filepath = new SqlTextLookup(this.installPath).GetValue(licensingData);
        else
            filepath = new SqlTextLookup(this.installPath).GetName(licensingData);
        this.CheckLicense(filepath);
    }

    internal void ImportFromStore()
    {
        string licensingData = new SqlTextLookup(this.installPath).GetText();
        this.CheckLicense(licensingData);
    }

    internal System.Collections.Generic.IDictionary<string, string> GetDetails()
    {
        return this._UserVariables;
    }

    private bool IsValidSAC2014License()
    {
        object OtherProduct_Uninstall_DisplayVersion = null;

        // Reads the value names of the native-view Uninstall key itself, not its subkeys.
        Microsoft.Win32.RegistryKey otherProduct_Uninstall_GUID = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", false);
        if (otherProduct_Uninstall_GUID == null)
            return false;

        foreach (string otherProduct_Uninstall_GUID_ValueName in otherProduct_Uninstall_GUID.GetValueNames())
        {
            // Only string values are checked, so multi-string or numeric values are skipped.
            if (otherProduct_Uninstall_GUID.GetValueKind(otherProduct_Uninstall_GUID_ValueName) != Microsoft.Win32.RegistryValueKind.String)
                continue;

            // Lowercasing both sides makes the matches below case-insensitive.
            string otherProduct_Uninstall_GUID_UninstallString = otherProduct_Uninstall_GUID.GetValue(otherProduct_Uninstall_GUID_ValueName).ToString().ToLower();
            
            if (!otherProduct_Uninstall_GUID_UninstallString.Contains("{6822C04C-B42C-41CB-80CF-7CF4AC11B94B}".ToLower())
                && !otherProduct_Uninstall_GUID_UninstallString.Contains("{825C9B97-DFC0-41FE-94C5-E97815BFB8DC}".ToLower())
                && !otherProduct_Uninstall_GUID_UninstallString.Contains("{E62337DF-D08D-4B9F-9206-19F06F861940}".ToLower())

                && !otherProduct_Uninstall_GUID_UninstallString.Contains("SSMSBoost_2015+".ToLower())
                && !otherProduct_Uninstall_GUID_UninstallString.Contains("SSMSBoost_2016+".ToLower())
                && !otherProduct_Uninstall_GUID_UninstallString.Contains("SSMSBoost_2017+".ToLower())

                && !otherProduct_Uninstall_GUID_UninstallString.Contains("rentaLio SSMS Tool Pack".ToLower()))
                continue;

            // The first value containing any listed marker ends the search with true.
            return true;
        }

        // Fallback: the 32-bit Uninstall key, where only DisplayVersion, or else BundleVersion, is
        // read.
        otherProduct_Uninstall_GUID = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall", false);
        if (otherProduct_Uninstall_GUID == null)
            return false;

        OtherProduct_Uninstall_DisplayVersion = otherProduct_Uninstall_GUID.GetValue("DisplayVersion");
        if (OtherProduct_Uninstall_DisplayVersion == null)
            OtherProduct_Uninstall_DisplayVersion = otherProduct_Uninstall_GUID.GetValue("BundleVersion"); 
        
        if (OtherProduct_Uninstall_DisplayVersion == null)
            return false;

        // The value must be a multi-string; a plain string gives null here and the method returns
        // false.
        string[] OtherProduct_Uninstall_DisplayVersions = OtherProduct_Uninstall_DisplayVersion as string[]; 
        if (OtherProduct_Uninstall_DisplayVersions == null)
            return false;

        foreach (string item in OtherProduct_Uninstall_DisplayVersions)
            if (item.ToLower().Contains("SSMS_SAC2014V".ToLower()))
                return true;

        return false;
    }

    public void ShowExpiryReminder()
    {
        int currentMajor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
        // The reminder applies only when the running assembly's major version is above the
        // required one.
        if (currentMajor <= this.requiredVersion.Major)
            return;

        System.DateTime now = System.DateTime.UtcNow;
        // Whole days until referenceTime; negative once it has passed.
        int daysLeft = (this.referenceTime - now).Days;
        // The stored default of 0 ticks is 1 January of year 1, so lastShownDays is very large
        // until a reminder is first recorded.
        int lastShownDays = (this.referenceTime - new System.DateTime(LicensingSettings.GetInstance().LicenseExpiredLastShown)).Days;

        bool showForm;

        // Example: daysLeft 30 and lastShownDays 60 match the 47-day band and show the dialog; the
        // stored time then makes lastShownDays 30, so nothing shows again until daysLeft is 7 or
        // less.
        if (daysLeft <= 7 && 7 < lastShownDays)
            showForm = true;
        else if (daysLeft <= 47 && 47 < lastShownDays)
            showForm = true;
        else if (daysLeft <= 342 && 342 < lastShownDays)
            showForm = true;
        else
            showForm = false;

        if (!showForm)
        {
            return;
        }

        using (var screen = new C13TemplateDialog(currentMajor, this.requiredVersion.Major, daysLeft, this))
        {
            // The time is recorded before the dialog opens, but it is only saved to disk after the
            // dialog closes.
            LicensingSettings.GetInstance().LicenseExpiredLastShown = now.Ticks;
            screen.ShowDialog();
            LicensingSettings.GetInstance().Save();
        }
    }

    /// <summary>
    /// Shows the agreement dialog modally and returns true whatever the user does.
    /// </summary>
    private bool CheckForFullLicenseInstalled()
    {
        using (var screen = new AgreementDialog(this))
        {
            screen.ShowDialog();
        }
        return true;
    }

    private string GetMachineGuid()
    {
        Microsoft.Win32.RegistryKey registryKey = null;
        // On a 64-bit OS the 32-bit registry view is read explicitly; a missing key or value ends
        // in an exception.
        if (System.Environment.Is64BitOperatingSystem)
            registryKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey(@"SOFTWARE").OpenSubKey(@"Microsoft").OpenSubKey(@"Cryptography");
        else
            registryKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Default).OpenSubKey(@"SOFTWARE").OpenSubKey(@"Microsoft").OpenSubKey(@"Cryptography");
        // Parsing checks the GUID format, and ToString returns the lowercase hyphenated form.
        System.Guid guid = new System.Guid((string)registryKey.GetValue(@"MachineGuid"));
        return guid.ToString();
    }
}
