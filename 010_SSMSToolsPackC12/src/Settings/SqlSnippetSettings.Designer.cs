namespace SSMSToolsPackFeatures.SqlSnippet {

    internal sealed partial class SqlSnippetSettings : global::System.Configuration.ApplicationSettingsBase {

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SqlSnippets {
            get {
                return ((string)(this["SqlSnippets"]));
            }
            set {
                this["SqlSnippets"] = value;
            }
        }

    }
}
