namespace SSMSToolsPackFeatures.InsertStatements {
    
    
    /// <summary>
    /// The user settings of the feature (the designer half of its .settings file; the .settings source is absent).
    /// </summary>
    internal sealed class InsertStatementsSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static InsertStatementsSettings defaultInstance = ((InsertStatementsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new InsertStatementsSettings())));
        
        public static InsertStatementsSettings Current() {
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
        [global::System.Configuration.DefaultSettingValueAttribute("Unicode (UTF-8)")]
        public string Encoding {
            get {
                return ((string)(this["Encoding"]));
            }
            set {
                this["Encoding"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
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
