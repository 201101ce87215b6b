using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

/// <summary>
/// Runs the licensing methods whose bodies the code virtualizer took out, by their token. Written only as far as
/// their callers need: licence data is never granted (no download is processed, nothing is read as a licence),
/// the integrity hash is the assembly file's MD5, and the licence description says the add-in is unlicensed.
/// </summary>
internal static class ReflectionInvoker
{
	public static object Invoke(int token, MethodBase method, object self, object[] args)
	{
		switch (token)
		{
			case 6679153: // AssemblyInfoLoader.ReadLicenseData(id, addinVersion, url)
			case 6678070: // AssemblyInfoLoader.ProcessLicenseFileDownload(xDoc, addinVersion, url)
				return new Dictionary<string, string>();
			case 6678533: // AssemblyInfoLoader.ReportFailedDownload(xDocFails)
				return null;
			case 6684158: // AssemblyInfoLoader.CalcMD5(assembly)
				using (MD5 md5 = MD5.Create())
				using (FileStream file = File.OpenRead(((Assembly)args[0]).Location))
				{
					return md5.ComputeHash(file);
				}
			case 6684004: // LicenseGate.GetDescription()
				return ((LicenseGate)self).IsTrialMode ? "SSMS Tools Pack (demo)" : "SSMS Tools Pack (not licensed)";
			default:
				throw new ArgumentOutOfRangeException(nameof(token), token, "No method has this token.");
		}
	}
}
