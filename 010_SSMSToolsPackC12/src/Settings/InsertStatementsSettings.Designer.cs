namespace SSMSToolsPackFeatures.InsertStatements {

    internal sealed partial class InsertStatementsSettings : global::System.Configuration.ApplicationSettingsBase {

    }
}
