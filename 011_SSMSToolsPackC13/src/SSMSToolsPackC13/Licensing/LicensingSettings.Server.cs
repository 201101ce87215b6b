namespace SSMSToolsPackFeatures.Licensing {
    internal sealed partial class LicensingSettings {

        /// <summary>Where the licence check is sent (the maker's licensing server; here its stand-in on this machine).</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost:18008/Distribution/PublicServices/checklicensekeyusage.aspx")]
        public string LicenseServerUrl {
            get {
                return ((string)(this["LicenseServerUrl"]));
            }
            set {
                this["LicenseServerUrl"] = value;
            }
        }
    }
}
