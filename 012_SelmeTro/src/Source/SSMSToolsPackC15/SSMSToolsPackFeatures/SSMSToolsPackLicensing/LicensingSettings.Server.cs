using System.Configuration;

namespace SSMSToolsPackFeatures.Licensing
{
    /// <summary>
    /// Where the licence server is, and when this machine's 30-day demo started (0: not started).
    /// </summary>
    internal sealed partial class SelmeTroLicensingSettings
    {
        [UserScopedSetting]
        [DefaultSettingValue("http://localhost:18008/Distribution/PublicServices/checklicensekeyusage.aspx")]
        public string LicenseServerUrl
        {
            get
            {
                return (string)this["LicenseServerUrl"];
            }
            set
            {
                this["LicenseServerUrl"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public long DemoStarted
        {
            get
            {
                return (long)this["DemoStarted"];
            }
            set
            {
                this["DemoStarted"] = value;
            }
        }
    }
}
