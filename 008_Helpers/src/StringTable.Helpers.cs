using System.Collections.Generic;

/// <summary>
/// 008_Helpers' keys of the string table.
/// </summary>
internal static partial class StringTable
{
	private static readonly Dictionary<int, string> Helpers = new Dictionary<int, string>
	{
		// WebGateway, RegistryReader: the form post, the licence key in the registry, the vendor's site (here the
		// licence service stand-in on this machine, stubs/Ssms/Host/LicenceService.cs, which always refuses).
		{ 8679, "application/x-www-form-urlencoded" },
		{ 8763, "application/x-www-form-urlencoded" },
		{ 12176, "LicenseKey" },
		{ 12206, "http://localhost:18008/" },
		{ 12244, "Software\\SSMSToolsPack" },
		// AppHelpers: the data folder under %APPDATA% (as the add-in's a.OnConnection names it).
		{ 10663, "SSMS Tools Pack" },
		// AppHelpers.GetAvailableServerNames: SMO's column, the installed instances in the registry, the default instance.
		{ 10315, "Name" },
		{ 10318, "SOFTWARE\\Microsoft\\Microsoft SQL Server" },
		{ 10342, "InstalledInstances" },
		{ 10251, "MSSQLSERVER" },
		{ 10247, "\\" },
		{ 10265, "AppHelpers.GetAvailableServerNames" },
		// AppHelpers: the command that runs the query window's text.
		{ 10283, "Query.Execute" },
		// AppHelpers.ReplaceMachineName: the local server's aliases at the start of an instance name.
		{ 10297, "^(\\.|\\(local\\)|localhost)(?=$|\\\\|,)" },
		// AppHelpers.ReadFileDecoded / ReadFileText: log sources.
		{ 10677, "AppHelpers.ReadFileDecoded: I/O error" },
		{ 10564, "AppHelpers.ReadFileDecoded: access denied" },
		{ 10598, "AppHelpers.ReadFileDecoded: security error" },
		{ 10511, "AppHelpers.ReadFileText: I/O error" },
		{ 10526, "AppHelpers.ReadFileText: access denied" },
		{ 10544, "AppHelpers.ReadFileText: security error" },
		// AppHelpers.DescribeObjects: "Type: value; ", a null as "null; ".
		{ 10463, ": " },
		{ 10449, "; " },
		{ 10457, "null; " },
		// AppHelpers.DescribeException. 10414: the line before an inner exception (its key 10413 is 006's URN path).
		{ 10451, "Type: " },
		{ 10495, "Message:" },
		{ 10380, "  " },
		{ 10467, "Data:" },
		{ 10368, "  " },
		{ 10374, " = " },
		{ 10395, "Stack trace:" },
		{ 10414, "Inner exception:" },
		// AppHelpers.DescribeConnection: "[server].[database]", or no connection.
		{ 12237, "(no connection)" },
		{ 12248, "[" },
		{ 12250, "].[" },
		{ 12254, "]" },
		// AppHelpers.SanitizeFileName / SanitizePath: what stands for a character a name may not hold.
		{ 12240, "_" },
		{ 12242, "_" }
	};
}
