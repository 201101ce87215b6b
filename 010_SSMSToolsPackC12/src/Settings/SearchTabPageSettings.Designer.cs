namespace SSMSToolsPackFeatures.Search {

    internal sealed partial class SearchTabPageSettings : global::System.Configuration.ApplicationSettingsBase {

        public static SearchTabPageSettings Instance() {
            return defaultInstance;
        }

    }
}
