using System.CodeDom.Compiler;
using System.Configuration;

namespace SSMSToolsPackFeatures.ExcelExport
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.5.0.0")]
    internal sealed partial class ExcelExportSettings : ApplicationSettingsBase
    {
        private static ExcelExportSettings defaultInstance = (ExcelExportSettings)SettingsBase.Synchronized(new ExcelExportSettings());

        public static ExcelExportSettings Instance()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Enabled
        {
            get
            {
                return (bool)this[StringLookup.fg(44771)];
            }
            set
            {
                this[StringLookup.fg(44779)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ClosePleaseWait
        {
            get
            {
                return (bool)this[StringLookup.fg(44755)];
            }
            set
            {
                this[StringLookup.fg(44739)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedFolder
        {
            get
            {
                return (string)this[StringLookup.fg(44851)];
            }
            set
            {
                this[StringLookup.fg(44832)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool OpenExportedExcelFiles
        {
            get
            {
                return (bool)this[StringLookup.fg(44817)];
            }
            set
            {
                this[StringLookup.fg(44806)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FastSaveGridResults
        {
            get
            {
                return (bool)this[StringLookup.fg(44927)];
            }
            set
            {
                this[StringLookup.fg(44883)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("100000")]
        public int MaxRowsPerExcelFile
        {
            get
            {
                return (int)this[StringLookup.fg(44871)];
            }
            set
            {
                this[StringLookup.fg(44987)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FastSaveGridResultsFolder
        {
            get
            {
                return (string)this[StringLookup.fg(44975)];
            }
            set
            {
                this[StringLookup.fg(44937)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ExportBinaryData
        {
            get
            {
                return (bool)this[StringLookup.fg(45027)];
            }
            set
            {
                this[StringLookup.fg(45010)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ReplaceNullWithNullText
        {
            get
            {
                return (bool)this[StringLookup.fg(44997)];
            }
            set
            {
                this[StringLookup.fg(36925)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AllCellsGridPerFileShortcut
        {
            get
            {
                return (string)this[StringLookup.fg(36885)];
            }
            set
            {
                this[StringLookup.fg(36977)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AllCellsGridPerSheetShortcut
        {
            get
            {
                return (string)this[StringLookup.fg(36973)];
            }
            set
            {
                this[StringLookup.fg(36936)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SelectedCellsGridPerFileShortcut
        {
            get
            {
                return (string)this[StringLookup.fg(37031)];
            }
            set
            {
                this[StringLookup.fg(36998)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SelectedCellsGridPerSheetShortcut
        {
            get
            {
                return (string)this[StringLookup.fg(37097)];
            }
            set
            {
                this[StringLookup.fg(37067)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CreateExcelTable
        {
            get
            {
                return (bool)this[StringLookup.fg(37165)];
            }
            set
            {
                this[StringLookup.fg(37148)] = value;
            }
        }
    }
}
