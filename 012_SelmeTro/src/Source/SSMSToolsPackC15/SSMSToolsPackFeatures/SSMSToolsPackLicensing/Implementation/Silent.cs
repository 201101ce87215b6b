using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using SSMSToolsPackFeatures.Licensing;

/// <summary>
/// Activation: a licence key is sent to the licence server with this machine's reference code; a refusal (an HTTP
/// error or any answer but "accepted") fails the activation; the 30-day demo starts once per machine and then runs out.
/// </summary>
internal static class Silent
{
	private const int DemoDays = 30;

	public static string MachineGuid
	{
		get
		{
			using (MD5 md5 = MD5.Create())
			{
				return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserName))).ToString();
			}
		}
	}

	public static bool MachineIsVM => File.Exists("/sys/hypervisor/type") || (File.Exists("/proc/cpuinfo") && File.ReadAllText("/proc/cpuinfo").Contains(" hypervisor"));

	public static void Activate(string key)
	{
		using (WebClient client = new WebClient())
		{
			client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
			string answer = client.UploadString(SelmeTroLicensingSettings.GetInstance().LicenseServerUrl, "key=" + Uri.EscapeDataString(key) + "&machine=" + MachineGuid);
			if (answer.Trim() != "accepted")
			{
				throw new Exception("The licence server did not accept the key: " + answer);
			}
		}
	}

	public static void ActivateDemo()
	{
		SelmeTroLicensingSettings settings = SelmeTroLicensingSettings.GetInstance();
		if (settings.DemoStarted == 0)
		{
			settings.DemoStarted = DateTime.Now.Ticks;
			settings.Save();
			return;
		}
		if (DateTime.Now - new DateTime(settings.DemoStarted) > TimeSpan.FromDays(DemoDays))
		{
			throw new Exception("The demo period of " + DemoDays + " days has ended on " + new DateTime(settings.DemoStarted).AddDays(DemoDays).ToShortDateString() + ".");
		}
	}
}
