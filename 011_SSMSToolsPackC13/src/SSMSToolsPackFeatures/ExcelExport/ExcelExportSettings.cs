using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.ExcelExport
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class ExcelExportSettings : ApplicationSettingsBase
    {
        private static ExcelExportSettings defaultInstance = (ExcelExportSettings)SettingsBase.Synchronized(new ExcelExportSettings());

        public static ExcelExportSettings GetInstance()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CreateExcelTable
        {
            get
            {
                return (bool)this["CreateExcelTable"];
            }
            set
            {
                this["CreateExcelTable"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ExportBinaryData
        {
            get
            {
                return (bool)this["ExportBinaryData"];
            }
            set
            {
                this["ExportBinaryData"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedFolder
        {
            get
            {
                return (string)this["LastUsedFolder"];
            }
            set
            {
                this["LastUsedFolder"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ReplaceNullWithNullText
        {
            get
            {
                return (bool)this["ReplaceNullWithNullText"];
            }
            set
            {
                this["ReplaceNullWithNullText"] = value;
            }
        }
    }
}
