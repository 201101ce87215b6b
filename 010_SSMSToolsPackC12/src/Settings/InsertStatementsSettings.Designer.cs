namespace SSMSToolsPackFeatures.InsertStatements {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class InsertStatementsSettings : global::System.Configuration.ApplicationSettingsBase {
        private static InsertStatementsSettings defaultInstance = ((InsertStatementsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new InsertStatementsSettings())));

        public static InsertStatementsSettings Instance() {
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
        [global::System.Configuration.DefaultSettingValueAttribute("Unicode")]
        public string Encoding {
            get {
                return ((string)(this["Encoding"]));
            }
            set {
                this["Encoding"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WrapInTransaction {
            get {
                return ((bool)(this["WrapInTransaction"]));
            }
            set {
                this["WrapInTransaction"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseValuesInsteadOfUnionALL {
            get {
                return ((bool)(this["UseValuesInsteadOfUnionALL"]));
            }
            set {
                this["UseValuesInsteadOfUnionALL"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NotifyClientAfterBatchEnd {
            get {
                return ((bool)(this["NotifyClientAfterBatchEnd"]));
            }
            set {
                this["NotifyClientAfterBatchEnd"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddGO {
            get {
                return ((bool)(this["AddGO"]));
            }
            set {
                this["AddGO"] = value;
            }
        }
    }
}
