namespace SSMSToolsPackFeatures.RunScriptOnMultipleTargets {
    
    
    /// <summary>
    /// The user settings of the feature (the designer half of its .settings file; the .settings source is absent).
    /// </summary>
    internal sealed class RunScriptOnMultipleTargetsSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static RunScriptOnMultipleTargetsSettings defaultInstance = ((RunScriptOnMultipleTargetsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new RunScriptOnMultipleTargetsSettings())));
        
        public static RunScriptOnMultipleTargetsSettings Instance() {
            return defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int AddProgressTracking {
            get {
                return ((int)(this["AddProgressTracking"]));
            }
            set {
                this["AddProgressTracking"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddUseDbName {
            get {
                return ((bool)(this["AddUseDbName"]));
            }
            set {
                this["AddUseDbName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ScriptInNewWindowForEveryDb {
            get {
                return ((int)(this["ScriptInNewWindowForEveryDb"]));
            }
            set {
                this["ScriptInNewWindowForEveryDb"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ShowSystemDbs {
            get {
                return ((int)(this["ShowSystemDbs"]));
            }
            set {
                this["ShowSystemDbs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ExecuteScriptOption {
            get {
                return ((int)(this["ExecuteScriptOption"]));
            }
            set {
                this["ExecuteScriptOption"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
        public global::System.Collections.Specialized.StringCollection DBSaves {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["DBSaves"]));
            }
            set {
                this["DBSaves"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSelectedGroup {
            get {
                return ((string)(this["LastSelectedGroup"]));
            }
            set {
                this["LastSelectedGroup"] = value;
            }
        }
        
    }
}
