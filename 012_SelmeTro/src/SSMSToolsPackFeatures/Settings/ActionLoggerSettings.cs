namespace SSMSToolsPackFeatures.SqlHistory {
    
    
    /// <summary>
    /// The user settings of the feature (the designer half of its .settings file; the .settings source is absent).
    /// </summary>
    internal sealed class HistoryLoggerSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static HistoryLoggerSettings defaultInstance = ((HistoryLoggerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new HistoryLoggerSettings())));
        
        public static HistoryLoggerSettings GetInstance() {
            return defaultInstance;
        }
        
        public static HistoryLoggerSettings a() {
            return defaultInstance;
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
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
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
        public bool FileSaveEnabled {
            get {
                return ((bool)(this["FileSaveEnabled"]));
            }
            set {
                this["FileSaveEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TabContentSaveEnabled {
            get {
                return ((bool)(this["TabContentSaveEnabled"]));
            }
            set {
                this["TabContentSaveEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int TabContentSaveInterval {
            get {
                return ((int)(this["TabContentSaveInterval"]));
            }
            set {
                this["TabContentSaveInterval"] = value;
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
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.;Initial Catalog=SSMSToolsPack;Integrated Security=True")]
        public string DbSaveConnectionString {
            get {
                return ((string)(this["DbSaveConnectionString"]));
            }
            set {
                this["DbSaveConnectionString"] = value;
            }
        }
        
    }
}
