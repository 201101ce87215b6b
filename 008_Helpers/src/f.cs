using System;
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
	internal static extern bool d(out int flags, int reserved);
}
