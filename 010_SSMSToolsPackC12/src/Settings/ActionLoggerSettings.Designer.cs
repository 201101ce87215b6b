namespace SSMSToolsPackFeatures.SqlHistory {

    internal sealed partial class ActionLoggerSettings : global::System.Configuration.ApplicationSettingsBase {

        public static ActionLoggerSettings GetInstance() {
            return defaultInstance;
        }

        public static ActionLoggerSettings a() {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string QueryDurationFilterValues {
            get {
                return ((string)(this["QueryDurationFilterValues"]));
            }
            set {
                this["QueryDurationFilterValues"] = value;
            }
        }
    }
}
