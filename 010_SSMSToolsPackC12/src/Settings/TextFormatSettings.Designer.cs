namespace SSMSToolsPackFeatures.TextFormat {

    internal sealed partial class TextFormatSettings : global::System.Configuration.ApplicationSettingsBase {

        public static TextFormatSettings GetSettings() {
            return defaultInstance;
        }

        public static TextFormatSettings a() {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddSemicolonsToStatements {
            get {
                return ((bool)(this["AddSemicolonsToStatements"]));
            }
            set {
                this["AddSemicolonsToStatements"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FullyQualifyKeywords {
            get {
                return ((bool)(this["FullyQualifyKeywords"]));
            }
            set {
                this["FullyQualifyKeywords"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLongDurationWarning {
            get {
                return ((bool)(this["ShowLongDurationWarning"]));
            }
            set {
                this["ShowLongDurationWarning"] = value;
            }
        }

    }
}
