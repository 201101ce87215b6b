using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.GridDataOperations
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class GridDataOperationsSettings : ApplicationSettingsBase
    {
        private static GridDataOperationsSettings defaultInstance = (GridDataOperationsSettings)SettingsBase.Synchronized(new GridDataOperationsSettings());

        public static GridDataOperationsSettings Default()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Enabled
        {
            get
            {
                return (bool)this["Enabled"];
            }
            set
            {
                this["Enabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("100000")]
        public int MaxCells
        {
            get
            {
                return (int)this["MaxCells"];
            }
            set
            {
                this["MaxCells"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public int NumberOfDecimalPlaces
        {
            get
            {
                return (int)this["NumberOfDecimalPlaces"];
            }
            set
            {
                this["NumberOfDecimalPlaces"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int TopNValues
        {
            get
            {
                return (int)this["TopNValues"];
            }
            set
            {
                this["TopNValues"] = value;
            }
        }
    }
}
