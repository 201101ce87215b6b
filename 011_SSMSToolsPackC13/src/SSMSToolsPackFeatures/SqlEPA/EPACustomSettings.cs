using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.SqlEPA
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class EPACustomSettings : ApplicationSettingsBase
    {
        private static EPACustomSettings defaultInstance = (EPACustomSettings)SettingsBase.Synchronized(new EPACustomSettings());

        public static EPACustomSettings Default()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int DefaultOperatorComparisonPropertyIndex
        {
            get
            {
                return (int)this["DefaultOperatorComparisonPropertyIndex"];
            }
            set
            {
                this["DefaultOperatorComparisonPropertyIndex"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("50")]
        public int DiffBetweenActualAndEstimatedForAnyOperator
        {
            get
            {
                return (int)this["DiffBetweenActualAndEstimatedForAnyOperator"];
            }
            set
            {
                this["DiffBetweenActualAndEstimatedForAnyOperator"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1000000")]
        public int HighNumberOfRows
        {
            get
            {
                return (int)this["HighNumberOfRows"];
            }
            set
            {
                this["HighNumberOfRows"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1024")]
        public int MaxCompileMemory
        {
            get
            {
                return (int)this["MaxCompileMemory"];
            }
            set
            {
                this["MaxCompileMemory"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("50")]
        public int MaxNumberOfPlanOperators
        {
            get
            {
                return (int)this["MaxNumberOfPlanOperators"];
            }
            set
            {
                this["MaxNumberOfPlanOperators"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("100000")]
        public int MaxRowsForSort
        {
            get
            {
                return (int)this["MaxRowsForSort"];
            }
            set
            {
                this["MaxRowsForSort"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("20")]
        public double SliderStartingPercentage
        {
            get
            {
                return (double)this["SliderStartingPercentage"];
            }
            set
            {
                this["SliderStartingPercentage"] = value;
            }
        }
    }
}
