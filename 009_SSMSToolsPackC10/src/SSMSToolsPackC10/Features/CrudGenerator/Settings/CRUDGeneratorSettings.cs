/*
 * Hands callers the one shared synchronized settings object, while the public constructor builds
 * separate, unsynchronized instances.
 */
namespace SSMSToolsPackFeatures.CrudGenerator {
    internal sealed partial class CRUDGeneratorSettings {
        
        public CRUDGeneratorSettings() {
        }

        public static CRUDGeneratorSettings Instance()
        {
            return defaultInstance;
        }
    }
}
