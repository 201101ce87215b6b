using System;
using System.Net;
using SSMSToolsPackFeatures.Licensing;

/// <summary>
/// The rest of LicenseChecker: the licence check itself. The licence text goes to the licensing server (the setting
/// LicenseServerUrl); only its answer "valid" makes the licence valid, any other answer or no answer refuses it.
/// </summary>
public partial class LicenseChecker
{
    internal void CheckLicense(string licensingData)
    {
        isInitialized = false;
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
