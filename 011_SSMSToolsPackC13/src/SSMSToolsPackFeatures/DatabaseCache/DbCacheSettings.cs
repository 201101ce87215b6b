using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.DatabaseCache
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class DbCacheSettings : ApplicationSettingsBase
    {
        private static DbCacheSettings defaultInstance = (DbCacheSettings)SettingsBase.Synchronized(new DbCacheSettings());

        public static DbCacheSettings GetInstance()
        {
            return defaultInstance;
        }
    }
}
