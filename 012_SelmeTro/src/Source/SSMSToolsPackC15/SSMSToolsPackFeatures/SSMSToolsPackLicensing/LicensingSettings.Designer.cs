using System.CodeDom.Compiler;
using System.Configuration;

namespace SSMSToolsPackFeatures.Licensing
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class SelmeTroLicensingSettings : ApplicationSettingsBase
    {
        private static SelmeTroLicensingSettings defaultInstance = (SelmeTroLicensingSettings)SettingsBase.Synchronized(new SelmeTroLicensingSettings());

        public static SelmeTroLicensingSettings GetInstance()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowAtStartup
        {
            get
            {
                return (bool)this["ShowAtStartup"];
            }
            set
            {
                this["ShowAtStartup"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public long LicenseExpiredLastShown
        {
            get
            {
                return (long)this["LicenseExpiredLastShown"];
            }
            set
            {
                this["LicenseExpiredLastShown"] = value;
            }
        }
    }
}
