/*
 * Exposes application settings through one shared instance that is made when the class is first
 * used. Its single read-only property returns a configured value, or the default in its attribute
 * when the configuration has none.
 */
namespace SSMSToolsPackB.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute( "Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Every call returns the same instance. Access goes through the wrapper from
		/// ApplicationSettingsBase.Synchronized.
		/// </summary>
		public static Settings GetInstance()
		{
			return defaultInstance;
		}

		/// <summary>
		/// Gets the web service URL.
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
		[global::System.Configuration.DefaultSettingValueAttribute("https://service.example/toolservice.asmx")]
		public string SSMSToolsPackB_SSMSToolsPackWebService_SsmsToolsPackService {
			get {
				return ((string)(this["SSMSToolsPackB_SSMSToolsPackWebService_SsmsToolspackService"]));
			}
		}

		/// <summary>
		/// Singleton instance.
		/// </summary>
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
	}
}
