using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

/// <summary>
/// Win32 calls of the helpers: messages to a window (AppHelpers) and the internet-connected test (RegistryReader).
/// </summary>
internal static class f
{
	[DllImport("user32.dll", EntryPoint = "PostMessage")]
	internal static extern bool a(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

	[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
	internal static extern IntPtr b(IntPtr hWnd, uint msg, IntPtr wParam, string lParam);

	[DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
	private static extern bool InternetGetConnectedState(out int flags, int reserved);

	/// <summary>
	/// wininet's InternetGetConnectedState. Mono has no wininet: there a network interface that is not down (Linux
	/// reports the loopback, which serves the maker's sites' stand-ins, as Unknown) stands in for it.
	/// </summary>
	internal static bool d(out int flags, int reserved)
	{
		if (Type.GetType("Mono.Runtime") == null)
		{
			return InternetGetConnectedState(out flags, reserved);
		}
		flags = 0;
		return NetworkInterface.GetAllNetworkInterfaces().Any(i => i.OperationalStatus != OperationalStatus.Down);
	}
}
