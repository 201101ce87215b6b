namespace SSMSToolsPackFeatures.TextFormat {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class TextFormatSettings : global::System.Configuration.ApplicationSettingsBase {
        private static TextFormatSettings defaultInstance = ((TextFormatSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new TextFormatSettings())));

        public static TextFormatSettings GetSettings() {
            return defaultInstance;
        }

        public static TextFormatSettings a() {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                return ((bool)(this["Enabled"]));
            }
            set {
                this["Enabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FormatDatabaseObjects {
            get {
                return ((bool)(this["FormatDatabaseObjects"]));
            }
            set {
                this["FormatDatabaseObjects"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FormatKeywords {
            get {
                return ((bool)(this["FormatKeywords"]));
            }
            set {
                this["FormatKeywords"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FormatKeywordsShortCut {
            get {
                return ((string)(this["FormatKeywordsShortCut"]));
            }
            set {
                this["FormatKeywordsShortCut"] = value;
            }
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

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection ActiveKeyWords {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ActiveKeyWords"]));
            }
            set {
                this["ActiveKeyWords"] = value;
            }
        }
    }
}
