/*
 * Holds the user-scoped settings of the execution plan analysis feature, stored through the
 * ApplicationSettingsBase indexer. Each property reads and writes a boxed value under a key
 * returned by a lookup call. One synchronized instance is built when the type is first used and
 * handed out by GetInstance, so callers share one settings object rather than creating their own.
 * When no user value is stored, the settings provider converts the DefaultSettingValueAttribute
 * string to the property type, so Enabled starts as true and MaxRowsForSort as 1000.
 */
namespace SSMSToolsPackFeatures.SqlEPA
{
    using SSMSToolsPackFeatures.SqlEPA;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class EPACustomSettings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Returns the shared static field, not a new object. Because it was wrapped by
        /// Synchronized, the framework serializes concurrent access to its values.
        /// </summary>
        public static EPACustomSettings GetInstance() => prSettings;

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean Enabled {
            get {
                // The cast unboxes the stored object, so a stored value of another type throws
                // InvalidCastException instead of being converted here.
                return (global::System.Boolean)this[global::StringLookup.fh(29644)];
            }
            set {
                this[global::StringLookup.fh(29652)] = (global::System.Object)value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public global::System.Int32 SliderStartingPercentage {
            get {
                return (global::System.Int32)this[global::StringLookup.fh(29660)];
            }
            set {
                this[global::StringLookup.fh(29621)] = (global::System.Object)value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public global::System.Int32 MaxNumberOfPlanOperators {
            get {
                return (global::System.Int32)this[global::StringLookup.fh(29582)];
            }
            set {
                this[global::StringLookup.fh(29543)] = (global::System.Object)value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public global::System.Int32 MaxRowsForSort {
            get {
                return (global::System.Int32)this[global::StringLookup.fh(29504)];
            }
            set {
                this[global::StringLookup.fh(29519)] = (global::System.Object)value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public global::System.Int32 MaxCompileMemory {
            get {
                return (global::System.Int32)this[global::StringLookup.fh(29534)];
            }
            set {
                this[global::StringLookup.fh(29487)] = (global::System.Object)value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public global::System.Int32 DiffBetweenActualAndEstimatedForAnyOperator {
            get {
                return (global::System.Int32)this[global::StringLookup.fh(29440)];
            }
            set {
                this[global::StringLookup.fh(29420)] = (global::System.Object)value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public global::System.Int32 DiffBetweenActualAndEstimatedForSortOperator {
            get {
                return (global::System.Int32)this[global::StringLookup.fh(29400)];
            }
            set {
                this[global::StringLookup.fh(29317)] = (global::System.Object)value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public global::System.Int32 DefaultOperatorComparisonPropertyIndex {
            get {
                return (global::System.Int32)this[global::StringLookup.fh(29298)];
            }
            set {
                this[global::StringLookup.fh(29273)] = (global::System.Object)value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public global::System.Int32 HighNumberOfRows {
            get {
                return (global::System.Int32)this[global::StringLookup.fh(29184)];
            }
            set {
                this[global::StringLookup.fh(29201)] = (global::System.Object)value;
            }
        }

        /// <summary>
        /// A static field initializer runs before the field is first read, so GetInstance never
        /// sees null even though the field is declared after the properties.
        /// </summary>
        static global::SSMSToolsPackFeatures.SqlEPA.EPACustomSettings prSettings = (global::SSMSToolsPackFeatures.SqlEPA.EPACustomSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new global::SSMSToolsPackFeatures.SqlEPA.EPACustomSettings()));
    }
}
