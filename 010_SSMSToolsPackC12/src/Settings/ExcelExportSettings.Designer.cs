namespace SSMSToolsPackFeatures.ExcelExport {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class ExcelExportSettings : global::System.Configuration.ApplicationSettingsBase {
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
        [global::System.Configuration.DefaultSettingValueAttribute("1048575")]
        public int MaxRowsPerExcelFile {
            get {
                return ((int)(this["MaxRowsPerExcelFile"]));
            }
            set {
                this["MaxRowsPerExcelFile"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpenExportedExcelFiles {
            get {
                return ((bool)(this["OpenExportedExcelFiles"]));
            }
            set {
                this["OpenExportedExcelFiles"] = value;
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
        public string AllCellsGridPerFileShortcut {
            get {
                return ((string)(this["AllCellsGridPerFileShortcut"]));
            }
            set {
                this["AllCellsGridPerFileShortcut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AllCellsGridPerSheetShortcut {
            get {
                return ((string)(this["AllCellsGridPerSheetShortcut"]));
            }
            set {
                this["AllCellsGridPerSheetShortcut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedCellsGridPerFileShortcut {
            get {
                return ((string)(this["SelectedCellsGridPerFileShortcut"]));
            }
            set {
                this["SelectedCellsGridPerFileShortcut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedCellsGridPerSheetShortcut {
            get {
                return ((string)(this["SelectedCellsGridPerSheetShortcut"]));
            }
            set {
                this["SelectedCellsGridPerSheetShortcut"] = value;
            }
        }
    }
}
