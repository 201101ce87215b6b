namespace SSMSToolsPackFeatures.Search {
    
    
    /// <summary>
    /// The user settings of the feature (the designer half of its .settings file; the .settings source is absent).
    /// </summary>
    internal sealed class SearchTabPageSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static SearchTabPageSettings defaultInstance = ((SearchTabPageSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SearchTabPageSettings())));
        
        public static SearchTabPageSettings getDefaultInstance() {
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
