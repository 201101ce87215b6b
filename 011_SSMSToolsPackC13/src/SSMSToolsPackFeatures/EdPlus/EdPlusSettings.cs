using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.EdPlus
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class EdPlusSettings : ApplicationSettingsBase
    {
        private static EdPlusSettings defaultInstance = (EdPlusSettings)SettingsBase.Synchronized(new EdPlusSettings());

        public static EdPlusSettings Default => defaultInstance;

        public static EdPlusSettings a()
        {
            return defaultInstance;
        }

        public static EdPlusSettings GetInstance()
        {
            return defaultInstance;
        }

        public enum AutoRenameTabsChoice_Choices
        {
            ScriptFirstLines,
            RegEx
        }

        /// <summary>The tab sort column names of TabSortingOrder.</summary>
        public const string Order_ConnectDb = "ConnectDb";

        public const string Order_TabName = "TabName";

        /// <summary>Any other name sorts by the connection's server.</summary>
        public const string Order_ConnectServer = "ConnectServer";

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
        [DefaultSettingValue("False")]
        public bool SwitchDbAutomatically
        {
            get
            {
                return (bool)this["SwitchDbAutomatically"];
            }
            set
            {
                this["SwitchDbAutomatically"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int ShowStartTime
        {
            get
            {
                return (int)this["ShowStartTime"];
            }
            set
            {
                this["ShowStartTime"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ScriptFirstLines")]
        public AutoRenameTabsChoice_Choices AutoRenameTabsChoice
        {
            get
            {
                return (AutoRenameTabsChoice_Choices)this["AutoRenameTabsChoice"];
            }
            set
            {
                this["AutoRenameTabsChoice"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("--\\s*(.+)")]
        public string AutoRenameTabsRegex
        {
            get
            {
                return (string)this["AutoRenameTabsRegex"];
            }
            set
            {
                this["AutoRenameTabsRegex"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("5")]
        public int AutoRenameTabsRegexTopLinesRange
        {
            get
            {
                return (int)this["AutoRenameTabsRegexTopLinesRange"];
            }
            set
            {
                this["AutoRenameTabsRegexTopLinesRange"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public int AutoRenameTabsTakeFirstNChars
        {
            get
            {
                return (int)this["AutoRenameTabsTakeFirstNChars"];
            }
            set
            {
                this["AutoRenameTabsTakeFirstNChars"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoRenameTabsToFirstNScriptChars
        {
            get
            {
                return (bool)this["AutoRenameTabsToFirstNScriptChars"];
            }
            set
            {
                this["AutoRenameTabsToFirstNScriptChars"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int AutoRenameTabsToFirstNScriptCharsLineStart
        {
            get
            {
                return (int)this["AutoRenameTabsToFirstNScriptCharsLineStart"];
            }
            set
            {
                this["AutoRenameTabsToFirstNScriptCharsLineStart"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoRenameTabsToFirstNScriptCharsNextLine
        {
            get
            {
                return (bool)this["AutoRenameTabsToFirstNScriptCharsNextLine"];
            }
            set
            {
                this["AutoRenameTabsToFirstNScriptCharsNextLine"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ConnectServer,ConnectDb,TabName")]
        public string TabSortingOrder
        {
            get
            {
                return (string)this["TabSortingOrder"];
            }
            set
            {
                this["TabSortingOrder"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool TabRenameShowOnlyObjectName
        {
            get
            {
                return (bool)this["TabRenameShowOnlyObjectName"];
            }
            set
            {
                this["TabRenameShowOnlyObjectName"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int EnableExpandStar
        {
            get
            {
                return (int)this["EnableExpandStar"];
            }
            set
            {
                this["EnableExpandStar"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool EnableFindInOE
        {
            get
            {
                return (bool)this["EnableFindInOE"];
            }
            set
            {
                this["EnableFindInOE"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CheckForOpenTx
        {
            get
            {
                return (bool)this["CheckForOpenTx"];
            }
            set
            {
                this["CheckForOpenTx"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CheckForTruncate
        {
            get
            {
                return (bool)this["CheckForTruncate"];
            }
            set
            {
                this["CheckForTruncate"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CheckForUpdateNoWhere
        {
            get
            {
                return (bool)this["CheckForUpdateNoWhere"];
            }
            set
            {
                this["CheckForUpdateNoWhere"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CheckForDeleteNoWhere
        {
            get
            {
                return (bool)this["CheckForDeleteNoWhere"];
            }
            set
            {
                this["CheckForDeleteNoWhere"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CheckForDropTable
        {
            get
            {
                return (bool)this["CheckForDropTable"];
            }
            set
            {
                this["CheckForDropTable"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IgnoreTempTables
        {
            get
            {
                return (bool)this["IgnoreTempTables"];
            }
            set
            {
                this["IgnoreTempTables"] = value;
            }
        }
    }
}
