namespace SSMSToolsPackFeatures.CrudGenerator {
    
    
    /// <summary>
    /// The user settings of the feature (the designer half of its .settings file; the .settings source is absent).
    /// </summary>
    internal sealed class CRUDGeneratorSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static CRUDGeneratorSettings defaultInstance = ((CRUDGeneratorSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CRUDGeneratorSettings())));
        
        public static CRUDGeneratorSettings GetInstance() {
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
