using System.Configuration;

namespace SSMSToolsPackFeatures.SqlEPA
{
    [System.Runtime.CompilerServices.CompilerGenerated()]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class EPACustomSettings : System.Configuration.ApplicationSettingsBase
    {

        private static EPACustomSettings defaultInstance = ((EPACustomSettings)(System.Configuration.ApplicationSettingsBase.Synchronized(new EPACustomSettings())));

        public static EPACustomSettings Instance()
        {
            return defaultInstance;
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled
        {
            get
            {
                return ((bool)(this["Enabled"]));
            }
            set
            {
                this["Enabled"] = value;
            }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("30")]
        public int SliderStartingPercentage
        {
            get
            {
                return ((int)(this["SliderStartingPercentage"]));
            }
            set
            {
                this["SliderStartingPercentage"] = value;
            }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("50")]
        public int MaxNumberOfPlanOperators
        {
            get
            {
                return ((int)(this["MaxNumberOfPlanOperators"]));
            }
            set
            {
                this["MaxNumberOfPlanOperators"] = value;
            }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("1000")]
        public int MaxRowsForSort
        {
            get
            {
                return ((int)(this["MaxRowsForSort"]));
            }
            set
            {
                this["MaxRowsForSort"] = value;
            }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("5000")]
        public int MaxCompileMemory
        {
            get
            {
                return ((int)(this["MaxCompileMemory"]));
            }
            set
            {
                this["MaxCompileMemory"] = value;
            }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("10")]
        public int DiffBetweenActualAndEstimatedForAnyOperator
        {
            get
            {
                return ((int)(this["DiffBetweenActualAndEstimatedForAnyOperator"]));
            }
            set
            {
                this["DiffBetweenActualAndEstimatedForAnyOperator"] = value;
            }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("5")]
        public int DiffBetweenActualAndEstimatedForSortOperator
        {
            get
            {
                return ((int)(this["DiffBetweenActualAndEstimatedForSortOperator"]));
            }
            set
            {
                this["DiffBetweenActualAndEstimatedForSortOperator"] = value;
            }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("1")]
        public int DefaultOperatorComparisonPropertyIndex
        {
            get
            {
                return ((int)(this["DefaultOperatorComparisonPropertyIndex"]));
            }
            set
            {
                this["DefaultOperatorComparisonPropertyIndex"] = value;
            }
        }

        [System.Configuration.UserScopedSettingAttribute()]
        [System.Configuration.DefaultSettingValueAttribute("10000")]
        public int HighNumberOfRows
        {
            get
            {
                return ((int)(this["HighNumberOfRows"]));
            }
            set
            {
                this["HighNumberOfRows"] = value;
            }
        }
    }
}
