namespace SSMSToolsPackFeatures.DatabaseCache {
    
    
    /// <summary>
    /// The user settings of the feature (the designer half of its .settings file; the .settings source is absent).
    /// </summary>
    internal sealed class SelmeTroDbCacheSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static SelmeTroDbCacheSettings defaultInstance = ((SelmeTroDbCacheSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SelmeTroDbCacheSettings())));
        
        public static SelmeTroDbCacheSettings GetInstance() {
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
        
    }
}
