/// <summary>
/// Where the maker's web services are: the licence service and the update check (the stand-ins on this machine by
/// default).
/// </summary>
internal sealed class WebServiceSettings : System.Configuration.ApplicationSettingsBase
{
    private static readonly WebServiceSettings defaultInstance = (WebServiceSettings)Synchronized(new WebServiceSettings());

    public static WebServiceSettings Default
    {
        get { return defaultInstance; }
    }

    [System.Configuration.UserScopedSetting]
    [System.Configuration.DefaultSettingValue("http://localhost:18008/Distribution/PublicServices/checklicensekeyusage.aspx")]
    public string LicenseServerUrl
    {
        get { return (string)this["LicenseServerUrl"]; }
        set { this["LicenseServerUrl"] = value; }
    }

    [System.Configuration.UserScopedSetting]
    [System.Configuration.DefaultSettingValue("http://localhost:18008/Distribution/PublicServices/version.aspx")]
    public string UpdateServerUrl
    {
        get { return (string)this["UpdateServerUrl"]; }
        set { this["UpdateServerUrl"] = value; }
    }
}
