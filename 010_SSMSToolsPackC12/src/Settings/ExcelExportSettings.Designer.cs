namespace SSMSToolsPackFeatures.ExcelExport {

    internal sealed partial class ExcelExportSettings : global::System.Configuration.ApplicationSettingsBase {

        public static ExcelExportSettings GetInstance() {
            return defaultInstance;
        }

    }
}
