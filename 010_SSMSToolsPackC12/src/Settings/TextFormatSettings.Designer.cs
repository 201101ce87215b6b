namespace SSMSToolsPackFeatures.TextFormat {

    internal sealed partial class TextFormatSettings : global::System.Configuration.ApplicationSettingsBase {

        public static TextFormatSettings GetSettings() {
            return defaultInstance;
        }

        public static TextFormatSettings a() {
            return defaultInstance;
        }

    }
}
