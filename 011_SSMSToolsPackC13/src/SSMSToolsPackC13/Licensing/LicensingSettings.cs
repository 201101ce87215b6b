/*
 * Supplies the public parameterless constructor for the generated settings class.
 */
namespace SSMSToolsPackFeatures.Licensing {
    internal sealed partial class LicensingSettings {
        
        public LicensingSettings() {
        }
    }
}
