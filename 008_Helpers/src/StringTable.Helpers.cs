using System.Collections.Generic;

/// <summary>
/// 008_Helpers' keys of the string table.
/// </summary>
internal static partial class StringTable
{
	private static readonly Dictionary<int, string> Helpers = new Dictionary<int, string>
	{
		// FilteredReader: the XML versions whose characters it keeps (1.0 by default).
		{ 8544, "1.0" },
		{ 8625, "1.0" },
		{ 8637, "1.1" },
		// NormalizingReader: what the characters read as a line break become.
		{ 8466, "\n" },
		{ 8481, "\r\n" },
		{ 8486, "\r\n" },
		{ 8491, "\r\n" },
		{ 8509, "\r\n" },
		// WebGateway, RegistryReader: the form post, the licence key in the registry, the vendor's site (here the
		// licence service stand-in on this machine, stubs/Ssms/Host/LicenceService.cs, which always refuses).
		{ 8679, "application/x-www-form-urlencoded" },
		{ 8763, "application/x-www-form-urlencoded" },
		{ 12176, "LicenseKey" },
		{ 12206, "http://localhost:18008/" },
		{ 12244, "Software\\SSMSToolsPack" }
	};
}
