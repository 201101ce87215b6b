namespace SSMSToolsPackFeatures.SqlHistory {

    internal sealed partial class ActionLoggerSettings : global::System.Configuration.ApplicationSettingsBase {

        public static ActionLoggerSettings GetInstance() {
            return defaultInstance;
        }

        public static ActionLoggerSettings a() {
            return defaultInstance;
        }

    }
}
