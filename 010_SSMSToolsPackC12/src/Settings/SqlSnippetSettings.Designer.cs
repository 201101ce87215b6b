namespace SSMSToolsPackFeatures.SqlSnippet {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class SqlSnippetSettings : global::System.Configuration.ApplicationSettingsBase {
        private static SqlSnippetSettings defaultInstance = ((SqlSnippetSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SqlSnippetSettings())));

        public static SqlSnippetSettings Instance {
            get {
                return defaultInstance;
            }
        }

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

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetShortCut {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SqlSnippetShortCut"]));
            }
            set {
                this["SqlSnippetShortCut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetText {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SqlSnippetText"]));
            }
            set {
                this["SqlSnippetText"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetIgnoreCase {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SqlSnippetIgnoreCase"]));
            }
            set {
                this["SqlSnippetIgnoreCase"] = value;
            }
        }
    }
}
