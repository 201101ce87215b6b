using System;

/// <summary>
/// Where the maker's web service is (the add-in's setting), and whether the add-in may reach it.
/// </summary>
public static class RegistryHelper
{
	public static string DefaultValueName
	{
		get
		{
			string url = global::SSMSToolsPackB.Properties.Settings.Instance().SSMSToolsPackB_SSMSToolsPackWebService_SsmsToolsPackService;
			return url.Substring(0, url.LastIndexOf('/'));
		}
	}

	public static bool CheckAccess()
	{
		return Uri.IsWellFormedUriString(DefaultValueName, UriKind.Absolute);
	}
}
