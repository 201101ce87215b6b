namespace SSMSToolsPackFeatures.ExcelExport {
    
    
    /// <summary>
    /// The user settings of the feature (the designer half of its .settings file; the .settings source is absent).
    /// </summary>
    internal sealed class ExcelExportSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static ExcelExportSettings defaultInstance = ((ExcelExportSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ExcelExportSettings())));
        
        public static ExcelExportSettings GetInstance() {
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
        public bool CreateExcelTable {
            get {
                return ((bool)(this["CreateExcelTable"]));
            }
            set {
                this["CreateExcelTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExportBinaryData {
            get {
                return ((bool)(this["ExportBinaryData"]));
            }
            set {
                this["ExportBinaryData"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReplaceNullWithNullText {
            get {
                return ((bool)(this["ReplaceNullWithNullText"]));
            }
            set {
                this["ReplaceNullWithNullText"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastUsedFolder {
            get {
                return ((string)(this["LastUsedFolder"]));
            }
            set {
                this["LastUsedFolder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000")]
        public int MaxRowsPerExcelFile {
            get {
                return ((int)(this["MaxRowsPerExcelFile"]));
            }
            set {
                this["MaxRowsPerExcelFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool OpenExportedExcelFiles {
            get {
                return ((bool)(this["OpenExportedExcelFiles"]));
            }
            set {
                this["OpenExportedExcelFiles"] = value;
            }
        }
        
    }
}
