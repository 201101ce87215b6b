using System;
using System.Net;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Licensing;

/// <summary>
/// The rest of LicenseChecker: the licence check itself. The licence text goes to the licensing server (the setting
/// LicenseServerUrl); only its answer "valid" makes the licence valid, any other answer or no answer refuses it.
/// </summary>
public partial class LicenseChecker
{
    /// <summary>Opens the licence management (trial, new licence, licence check).</summary>
    private bool ShowLicenseManagement()
    {
        using (LicensingForm form = new LicensingForm())
        {
            form.ShowDialog();
        }
        return true;
    }

    /// <summary>Checks a licence (a licence file's path, or the licence text itself) with the licensing server.</summary>
    internal void CheckLicense(string licensingData)
    {
        isInitialized = false;
        if (System.IO.File.Exists(licensingData))
        {
            licensingData = System.IO.File.ReadAllText(licensingData);
        }
        try
        {
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/plain";
                lastCheckResult = client.UploadString(LicensingSettings.GetInstance().LicenseServerUrl, licensingData ?? "");
            }
        }
        catch (WebException e)
        {
            lastCheckResult = e.Message;
            throw new Exception("The licensing server could not be reached (check the web proxy): " + e.Message, e);
        }
        if (lastCheckResult != "valid")
        {
            throw new Exception("The licensing server refused the license: " + lastCheckResult);
        }
        isInitialized = true;
    }
}
