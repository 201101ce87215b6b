using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

internal static class NativeMethods
{
  [DllImport("user32.dll", CharSet = CharSet.Auto)]
  public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, string lParam);

  [DllImport("user32.dll")]
  public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

  [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
  private static extern bool InternetGetConnectedStateNative(out int flags, int reserved);

  public static bool InternetGetConnectedState(out int flags, int reserved)
  {
    try
    {
      return InternetGetConnectedStateNative(out flags, reserved);
    }
    catch (DllNotFoundException)
    {
      // No wininet (Mono): the same answer from the managed network API.
      flags = 0;
      return NetworkInterface.GetIsNetworkAvailable();
    }
  }
}
