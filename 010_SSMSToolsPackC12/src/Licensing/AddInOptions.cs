/*
 * Holds an add-in's license state and the actions around it. Settings come from the one shared
 * C12LicensingSettings instance, which also records when the expiry notice was last shown.
 * ActivateLicense and ReloadLicense both build an ObjectProxy from productCode and pass the string
 * it returns to OpenFileForDownload. AddMenuCommand wires a button to ShowLicenseForm.
 * ShowLicenseReminder compares the running major version with licensedVersion and throttles the
 * notice by days since it was last shown.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using EnvDTE80;
using Microsoft.Win32;
using SSMSToolsPackFeatures.Licensing;
using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// This class that is derived from Quad is used to store the add-in's license data
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
public partial class C12LicenseChecker : Quad
{
    /// <summary>
    /// Returned as-is by GetLicenseDetails, so callers share this dictionary rather than a copy.
    /// </summary>
    private IDictionary<string, string> customerInfoLabelValues;
    /// <summary>
    /// Chooses GetPath over GetLabel in ActivateLicense.
    /// </summary>
    internal bool forceRefresh;
    internal bool isActivated;
    internal Version licensedVersion;

    /// <summary>
    /// Runs once, before the first instance or static member is used, so the Context entry is set
    /// before any settings access through this class.
    /// </summary>
    static C12LicenseChecker()
    {
        C12LicensingSettings.GetInstance().Context[StringTable.fi(44966)] = StringTable.fi(44968);
    }

    private string latestVersionNum;
    private string latestVersionDownloadUrl;
    internal string productCode;
    internal string licenseKey;
    internal string licenseOwner;
    internal DateTime lastCheckTime;

    /// <summary>
    /// Every checker returns the same synchronized settings instance, so values saved by one are
    /// seen by all.
    /// </summary>
    public override ApplicationSettingsBase Settings
    {
        get { return C12LicensingSettings.GetInstance(); }
    }

    internal void First()
    {
        Process.Start(StringTable.fi(44824));
    }

    internal void Third()
    {
        // Only the empty string returns early. A null path goes on to File.Delete, which throws,
        // and the catch turns that into the first message.
        if (latestVersionDownloadUrl == "")
            return;

        try
        {
            File.Delete(latestVersionDownloadUrl);
        }
        catch
        {
            throw new Exception(StringTable.fi(43201) + Environment.NewLine + StringTable.fi(43236));
        }

        // A GetIndex result below 1 throws inside the try. The catch replaces that and any proxy
        // failure with an exception carrying the same message, so callers see one message for both
        // cases.
        try
        {
            if (new ObjectProxy(productCode).GetIndex(licenseKey) < 1)
            {
                throw new Exception(StringTable.fi(43173) + Environment.NewLine +
                                    StringTable.fi(43074) + Environment.NewLine +
                                    StringTable.fi(43112) + licenseKey +
                                    StringTable.fi(43054) + productCode + Environment.NewLine +
                                    StringTable.fi(43061));
            }
        }
        catch
        {
            throw new Exception(StringTable.fi(43173) + Environment.NewLine +
                                StringTable.fi(43074) + Environment.NewLine +
                                StringTable.fi(43112) + licenseKey +
                                StringTable.fi(43054) + productCode + Environment.NewLine +
                                StringTable.fi(43061));
        }
    }

    internal void ActivateLicense(string securityToken)
    {
        string data = "";
        // Whichever proxy call is chosen, its result goes unchanged to OpenFileForDownload.
        if (forceRefresh)
        {
            data = new ObjectProxy(productCode).GetPath(securityToken);
        }
        else
        {
            data = new ObjectProxy(productCode).GetLabel(securityToken);
        }

        OpenFileForDownload(data);
    }

    internal void ReloadLicense()
    {
        OpenFileForDownload(new ObjectProxy(productCode).GetName());
    }

    /// <summary>
    /// Returns the map of the labels and values found
    /// </summary>
    /// <returns></returns>
    internal IDictionary<string, string> GetLicenseDetails()
    {
        return customerInfoLabelValues;
    }

    /// <summary>
    /// Returns false as soon as either registry key is missing. String values under the first key
    /// are lowercased and checked against seven substrings, and values of other kinds are skipped.
    /// Failing that, a multi-string value, under one of two names, is scanned element by element.
    /// </summary>
    private bool InnoSetupInstalled()
    {
        string theValue = null;
        RegistryKey mykey = Registry.LocalMachine.OpenSubKey(StringTable.fi(43350), false);
        if (mykey == null)
            return false;

        foreach (var item in mykey.GetValueNames())
        {
            if (mykey.GetValueKind(item) != RegistryValueKind.String)
                continue;

            theValue = mykey.GetValue(item).ToString().ToLower();

            if ((theValue.Contains(StringTable.fi(43386))) ||
                (theValue.Contains(StringTable.fi(43267))) ||
                (theValue.Contains(StringTable.fi(43278))) ||
                (theValue.Contains(StringTable.fi(43285))) ||
                (theValue.Contains(StringTable.fi(43281))) ||
                (theValue.Contains(StringTable.fi(43293))) ||
                (theValue.Contains(StringTable.fi(43288))))
                return true;
        }

        var regValue = Registry.LocalMachine.OpenSubKey(StringTable.fi(43297), false);
        if (regValue == null)
            return false;

        var values = regValue.GetValue(StringTable.fi(43717));
        if (values == null)
        {
            values = regValue.GetValue(StringTable.fi(43732));
            if (values == null)
                return false;
        }

        // A value of any other type, such as a single string, fails the cast and gives false.
        var mykey2 = values as string[];
        if (mykey2 == null)
            return false;

        foreach (var item in mykey2)
        {
            if (item.ToLower().Contains(StringTable.fi(43750)))
                return true;
        }

        return false;
    }

    public void AddMenuCommand()
    {
        CommandBar parent = base.b.z.h;
        // With no parent bar, no command is added.
        if (parent == null)
            return;

        CommandBar licenseBar = base.b.z.m.m(base.b.z.h, StringTable.fi(43752)).CommandBar;
        Match2 clickButton = base.b.z.m.e(vsCommandControlType.vsCommandControlTypeButton, StringTable.fi(43762), StringTable.fi(43661), StringTable.fi(43665), ConstantLookup.GetInt(36), "");
        clickButton.c(licenseBar);
        // ShowLicenseForm returns true after its modal dialog closes, which fits the
        // bool-returning ClickHandler.
        clickButton.a(new Match2.ClickHandler(ShowLicenseForm));
    }

    public void ShowLicenseReminder()
    {
        int runningMajorVersion = Assembly.GetExecutingAssembly().GetName().Version.Major;
        // Returns when the running major version is not above the licensed major version, for
        // example running 5 with licensed 5.
        if (runningMajorVersion <= licensedVersion.Major)
            return;

        DateTime t_myDateTime = DateTime.UtcNow;
        // Subtracts now from lastCheckTime, so a lastCheckTime three days ahead gives daysLeft 3,
        // and a past one gives a negative count.
        TimeSpan timeDifference = lastCheckTime - t_myDateTime;
        int daysLeft = timeDifference.Days;
        // The setting defaults to 0 ticks, which is DateTime.MinValue. Before the first notice,
        // daysFromLastShown is therefore very large, and any threshold that daysLeft meets
        // triggers it.
        timeDifference = lastCheckTime - new DateTime(C12LicensingSettings.GetInstance().LicenseExpiredLastShown);
        int daysFromLastShown = timeDifference.Days;

        bool isClose = false;
        // Each tier needs daysLeft at or below its limit and the last showing more than that many
        // days back. With daysLeft 1 and daysFromLastShown 5, the first tier matches.
        if ((daysLeft <= 2) && (2 < daysFromLastShown))
            isClose = true;
        else if ((daysLeft <= ConstantLookup.GetInt(47)) && (ConstantLookup.GetInt(47) < daysFromLastShown))
            isClose = true;
        else if ((daysLeft <= ConstantLookup.GetInt(342)) && (ConstantLookup.GetInt(342) < daysFromLastShown))
            isClose = true;

        if (!isClose)
            return;

        using (var window = new NoticeForm(runningMajorVersion, licensedVersion.Major, daysLeft, this))
        {
            // The time is saved before ShowDialog blocks, so it is stored even if the dialog never
            // returns normally.
            C12LicensingSettings.GetInstance().LicenseExpiredLastShown = t_myDateTime.Ticks;
            C12LicensingSettings.GetInstance().Save();
            window.ShowDialog();
        }
    }

    private bool ShowLicenseForm()
    {
        using (var window = new LicenseForm(this))
        {
            window.ShowDialog();
        }
        return true;
    }

    private string RetrieveDownloadSecurityIdentifier()
    {
        // The registry view constant differs by OS bitness. If any subkey in the chain is missing,
        // OpenSubKey returns null and the next call throws.
        RegistryKey key =
            Environment.Is64BitOperatingSystem
                ? RegistryKey.OpenBaseKey((RegistryHive)ConstantLookup.GetInt(458),
                                          (RegistryView)ConstantLookup.GetInt(162))
                      .OpenSubKey(StringTable.fi(43683))
                      .OpenSubKey(StringTable.fi(43690))
                      .OpenSubKey(StringTable.fi(43708))
                : RegistryKey.OpenBaseKey((RegistryHive)ConstantLookup.GetInt(458),
                                          (RegistryView)ConstantLookup.GetInt(459))
                      .OpenSubKey(StringTable.fi(43683))
                      .OpenSubKey(StringTable.fi(43690))
                      .OpenSubKey(StringTable.fi(43708));

        // Parsing and reformatting the value gives the lowercase, hyphenated Guid form whatever
        // braces or case the stored string has. A non-Guid string throws FormatException.
        Guid output = new Guid((string)key.GetValue(StringTable.fi(43587)));
        return output.ToString();
    }
}
