namespace SSMSToolsPackFeatures.Search {

    internal sealed partial class SearchTabPageSettings : global::System.Configuration.ApplicationSettingsBase {

        public static SearchTabPageSettings Instance() {
            return defaultInstance;
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection SavedSearchValues {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SavedSearchValues"]));
            }
            set {
                this["SavedSearchValues"] = value;
            }
        }
    }
}
