namespace SSMSToolsPackFeatures.EdPlus {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class C12EdPlusSettings : global::System.Configuration.ApplicationSettingsBase {
        private static C12EdPlusSettings defaultInstance = ((C12EdPlusSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new C12EdPlusSettings())));

        public static C12EdPlusSettings Default {
            get {
                return defaultInstance;
            }
        }

        public static C12EdPlusSettings Instance() {
            return defaultInstance;
        }

        public static C12EdPlusSettings GetInstance() {
            return defaultInstance;
        }

        public static C12EdPlusSettings a() {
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
        public bool SwitchDbAutomatically {
            get {
                return ((bool)(this["SwitchDbAutomatically"]));
            }
            set {
                this["SwitchDbAutomatically"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ShowStartTime {
            get {
                return ((int)(this["ShowStartTime"]));
            }
            set {
                this["ShowStartTime"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int AutoRenameTabsChoice {
            get {
                return ((int)(this["AutoRenameTabsChoice"]));
            }
            set {
                this["AutoRenameTabsChoice"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AutoRenameTabsRegex {
            get {
                return ((string)(this["AutoRenameTabsRegex"]));
            }
            set {
                this["AutoRenameTabsRegex"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int AutoRenameTabsRegexTopLinesRange {
            get {
                return ((int)(this["AutoRenameTabsRegexTopLinesRange"]));
            }
            set {
                this["AutoRenameTabsRegexTopLinesRange"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int AutoRenameTabsTakeFirstNChars {
            get {
                return ((int)(this["AutoRenameTabsTakeFirstNChars"]));
            }
            set {
                this["AutoRenameTabsTakeFirstNChars"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoRenameTabsToFirstNScriptChars {
            get {
                return ((bool)(this["AutoRenameTabsToFirstNScriptChars"]));
            }
            set {
                this["AutoRenameTabsToFirstNScriptChars"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int AutoRenameTabsToFirstNScriptCharsLineStart {
            get {
                return ((int)(this["AutoRenameTabsToFirstNScriptCharsLineStart"]));
            }
            set {
                this["AutoRenameTabsToFirstNScriptCharsLineStart"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int AutoRenameTabsToFirstNScriptCharsNextLine {
            get {
                return ((int)(this["AutoRenameTabsToFirstNScriptCharsNextLine"]));
            }
            set {
                this["AutoRenameTabsToFirstNScriptCharsNextLine"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FindTabShortCut {
            get {
                return ((string)(this["FindTabShortCut"]));
            }
            set {
                this["FindTabShortCut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RenameTab {
            get {
                return ((string)(this["RenameTab"]));
            }
            set {
                this["RenameTab"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SortTabsShortCut {
            get {
                return ((string)(this["SortTabsShortCut"]));
            }
            set {
                this["SortTabsShortCut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Server,Database,Title")]
        public string TabSortingOrder {
            get {
                return ((string)(this["TabSortingOrder"]));
            }
            set {
                this["TabSortingOrder"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RunStatementAtCursorShortcut {
            get {
                return ((string)(this["RunStatementAtCursorShortcut"]));
            }
            set {
                this["RunStatementAtCursorShortcut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RunStatementUpToCursorShortcut {
            get {
                return ((string)(this["RunStatementUpToCursorShortcut"]));
            }
            set {
                this["RunStatementUpToCursorShortcut"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TabRenameShowOnlyObjectName {
            get {
                return ((bool)(this["TabRenameShowOnlyObjectName"]));
            }
            set {
                this["TabRenameShowOnlyObjectName"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForOpenTx {
            get {
                return ((bool)(this["CheckForOpenTx"]));
            }
            set {
                this["CheckForOpenTx"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForTruncate {
            get {
                return ((bool)(this["CheckForTruncate"]));
            }
            set {
                this["CheckForTruncate"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForUpdateNoWhere {
            get {
                return ((bool)(this["CheckForUpdateNoWhere"]));
            }
            set {
                this["CheckForUpdateNoWhere"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForDeleteNoWhere {
            get {
                return ((bool)(this["CheckForDeleteNoWhere"]));
            }
            set {
                this["CheckForDeleteNoWhere"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForDropTable {
            get {
                return ((bool)(this["CheckForDropTable"]));
            }
            set {
                this["CheckForDropTable"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IgnoreTempTables {
            get {
                return ((bool)(this["IgnoreTempTables"]));
            }
            set {
                this["IgnoreTempTables"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int EnableExpandStar {
            get {
                return ((int)(this["EnableExpandStar"]));
            }
            set {
                this["EnableExpandStar"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableFindInOE {
            get {
                return ((bool)(this["EnableFindInOE"]));
            }
            set {
                this["EnableFindInOE"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FindInOEShortCut {
            get {
                return ((string)(this["FindInOEShortCut"]));
            }
            set {
                this["FindInOEShortCut"] = value;
            }
        }
    }
}
