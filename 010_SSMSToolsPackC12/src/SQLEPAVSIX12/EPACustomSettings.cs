namespace SSMSToolsPackFeatures.SqlEPA
{
    using System.CodeDom.Compiler;
    using System.Configuration;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class EPACustomSettings : ApplicationSettingsBase
    {
        private static EPACustomSettings defaultInstance = (EPACustomSettings) Synchronized(new EPACustomSettings());

        public static EPACustomSettings GetInstance()
        {
            return defaultInstance;
        }

        [DefaultSettingValue("1")]
        [UserScopedSetting]
        public int DefaultOperatorComparisonPropertyIndex
        {
            get
            {
                return (int) this["DefaultOperatorComparisonPropertyIndex"];
            }
            set
            {
                this["DefaultOperatorComparisonPropertyIndex"] = value;
            }
        }

        [DefaultSettingValue("True")]
        [UserScopedSetting]
        public bool Enabled
        {
            get
            {
                return (bool) this["Enabled"];
            }
            set
            {
                this["Enabled"] = value;
            }
        }

        [DefaultSettingValue("30")]
        [UserScopedSetting]
        public int SliderStartingPercentage
        {
            get
            {
                return (int) this["SliderStartingPercentage"];
            }
            set
            {
                this["SliderStartingPercentage"] = value;
            }
        }

        [DefaultSettingValue("10")]
        [UserScopedSetting]
        public int DiffBetweenActualAndEstimatedForAnyOperator
        {
            get
            {
                return (int) this["DiffBetweenActualAndEstimatedForAnyOperator"];
            }
            set
            {
                this["DiffBetweenActualAndEstimatedForAnyOperator"] = value;
            }
        }

        [DefaultSettingValue("50")]
        [UserScopedSetting]
        public int MaxNumberOfPlanOperators
        {
            get
            {
                return (int) this["MaxNumberOfPlanOperators"];
            }
            set
            {
                this["MaxNumberOfPlanOperators"] = value;
            }
        }

        [DefaultSettingValue("10000")]
        [UserScopedSetting]
        public int HighNumberOfRows
        {
            get
            {
                return (int) this["HighNumberOfRows"];
            }
            set
            {
                this["HighNumberOfRows"] = value;
            }
        }

        [DefaultSettingValue("5")]
        [UserScopedSetting]
        public int DiffBetweenActualAndEstimatedForSortOperator
        {
            get
            {
                return (int) this["DiffBetweenActualAndEstimatedForSortOperator"];
            }
            set
            {
                this["DiffBetweenActualAndEstimatedForSortOperator"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("5000")]
        public int MaxCompileMemory
        {
            get
            {
                return (int) this["MaxCompileMemory"];
            }
            set
            {
                this["MaxCompileMemory"] = value;
            }
        }

        [DefaultSettingValue("1000")]
        [UserScopedSetting]
        public int MaxRowsForSort
        {
            get
            {
                return (int) this["MaxRowsForSort"];
            }
            set
            {
                this["MaxRowsForSort"] = value;
            }
        }
    }
}
