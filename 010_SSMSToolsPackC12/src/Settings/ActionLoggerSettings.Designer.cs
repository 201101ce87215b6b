namespace SSMSToolsPackFeatures.SqlHistory {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class ActionLoggerSettings : global::System.Configuration.ApplicationSettingsBase {
        private static ActionLoggerSettings defaultInstance = ((ActionLoggerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ActionLoggerSettings())));

        public static ActionLoggerSettings Instance() {
            return defaultInstance;
        }

        public static ActionLoggerSettings GetInstance() {
            return defaultInstance;
        }

        public static ActionLoggerSettings a() {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FileSaveEnabled {
            get {
                return ((bool)(this["FileSaveEnabled"]));
            }
            set {
                this["FileSaveEnabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int FileSaveInterval {
            get {
                return ((int)(this["FileSaveInterval"]));
            }
            set {
                this["FileSaveInterval"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileSaveMainPath {
            get {
                return ((string)(this["FileSaveMainPath"]));
            }
            set {
                this["FileSaveMainPath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DbSaveEnabled {
            get {
                return ((bool)(this["DbSaveEnabled"]));
            }
            set {
                this["DbSaveEnabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int DbSaveInterval {
            get {
                return ((int)(this["DbSaveInterval"]));
            }
            set {
                this["DbSaveInterval"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CurrentWindowHistoryEnabled {
            get {
                return ((bool)(this["CurrentWindowHistoryEnabled"]));
            }
            set {
                this["CurrentWindowHistoryEnabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentWindowHistoryShortCut {
            get {
                return ((string)(this["CurrentWindowHistoryShortCut"]));
            }
            set {
                this["CurrentWindowHistoryShortCut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CurrentWindowHistoryStartUpVisibility {
            get {
                return ((bool)(this["CurrentWindowHistoryStartUpVisibility"]));
            }
            set {
                this["CurrentWindowHistoryStartUpVisibility"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OpenHistoryShortCut {
            get {
                return ((string)(this["OpenHistoryShortCut"]));
            }
            set {
                this["OpenHistoryShortCut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TabSessionsWindowShortCut {
            get {
                return ((string)(this["TabSessionsWindowShortCut"]));
            }
            set {
                this["TabSessionsWindowShortCut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableExclusions {
            get {
                return ((bool)(this["EnableExclusions"]));
            }
            set {
                this["EnableExclusions"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("--nolog")]
        public string ExclusionIdentifier {
            get {
                return ((string)(this["ExclusionIdentifier"]));
            }
            set {
                this["ExclusionIdentifier"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MaxLOC {
            get {
                return ((int)(this["MaxLOC"]));
            }
            set {
                this["MaxLOC"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TabContentSaveMainPath {
            get {
                return ((string)(this["TabContentSaveMainPath"]));
            }
            set {
                this["TabContentSaveMainPath"] = value;
            }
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
