using System.CodeDom.Compiler;
using System.Configuration;

namespace SSMSToolsPackFeatures.Licensing
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class LicensingSettings : ApplicationSettingsBase
    {
        private static LicensingSettings defaultInstance = (LicensingSettings)SettingsBase.Synchronized(new LicensingSettings());

        public static LicensingSettings GetInstance()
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
