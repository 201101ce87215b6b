using System.Diagnostics;

/// <summary>
/// The add-in's file version information (product name for message captions).
/// </summary>
internal static class ModuleInformation
{
	internal static FileVersionInfo VersionInfo => FileVersionInfo.GetVersionInfo(typeof(ModuleInformation).Assembly.Location);
}
