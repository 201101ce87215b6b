using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

/// <summary>
/// The licence's loader: the licence file the licence service handed out (product, key, owner, licensed version,
/// the date it runs to) is read at start; without one the add-in is not activated. A licence file only comes from
/// the service (activation or reload); nothing here makes one.
/// </summary>
public partial class C12LicenseChecker
{
    internal const string ProductCode = "SSMSToolsPackC12";

    /// <summary>Where the licence the service sent is kept.</summary>
    internal static string LicenseFilePath
    {
        get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SSMSToolsPack", "C12.license.xml"); }
    }

    protected internal override void Start()
    {
        LoadLicense();
        AddMenuCommand();
        ShowLicenseReminder();
    }

    private void LoadLicense()
    {
        productCode = ProductCode;
        latestVersionDownloadUrl = "";
        latestVersionNum = "";
        customerInfoLabelValues = new Dictionary<string, string>();
        licenseKey = "";
        licenseOwner = "";
        licensedVersion = new Version(0, 0);
        lastCheckTime = DateTime.MinValue;
        isActivated = false;
        forceRefresh = false;
        if (!File.Exists(LicenseFilePath))
        {
            return;
        }
        XElement license = XDocument.Load(LicenseFilePath).Root;
        if ((string)license.Attribute("product") != ProductCode)
        {
            return;
        }
        licenseKey = (string)license.Element("key") ?? "";
        licenseOwner = (string)license.Element("owner") ?? "";
        licensedVersion = new Version((string)license.Element("version") ?? "0.0");
        lastCheckTime = DateTime.Parse((string)license.Element("validUntil") ?? "0001-01-01", System.Globalization.CultureInfo.InvariantCulture);
        foreach (XElement field in license.Elements("field"))
        {
            customerInfoLabelValues[(string)field.Attribute("label")] = field.Value;
        }
        isActivated = lastCheckTime >= DateTime.UtcNow;
    }

    /// <summary>Keeps the licence the service sent and loads it.</summary>
    private void OpenFileForDownload(string data)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(LicenseFilePath));
        File.WriteAllText(LicenseFilePath, data);
        LoadLicense();
    }
}
