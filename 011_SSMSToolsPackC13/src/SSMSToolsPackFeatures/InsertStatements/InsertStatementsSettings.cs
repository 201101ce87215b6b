using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.InsertStatements
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class InsertStatementsSettings : ApplicationSettingsBase
    {
        private static InsertStatementsSettings defaultInstance = (InsertStatementsSettings)SettingsBase.Synchronized(new InsertStatementsSettings());

        public static InsertStatementsSettings GetDefault()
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
        [DefaultSettingValue("Unicode (UTF-8)")]
        public string Encoding
        {
            get
            {
                return (string)this["Encoding"];
            }
            set
            {
                this["Encoding"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool WrapInTransaction
        {
            get
            {
                return (bool)this["WrapInTransaction"];
            }
            set
            {
                this["WrapInTransaction"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseValuesInsteadOfUnionALL
        {
            get
            {
                return (bool)this["UseValuesInsteadOfUnionALL"];
            }
            set
            {
                this["UseValuesInsteadOfUnionALL"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool NotifyClientAfterBatchEnd
        {
            get
            {
                return (bool)this["NotifyClientAfterBatchEnd"];
            }
            set
            {
                this["NotifyClientAfterBatchEnd"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AddGO
        {
            get
            {
                return (bool)this["AddGO"];
            }
            set
            {
                this["AddGO"] = value;
            }
        }
    }
}
