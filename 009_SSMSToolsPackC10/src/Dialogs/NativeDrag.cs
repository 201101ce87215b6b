using System;
using System.Runtime.InteropServices;

/// <summary>
/// The window calls a borderless form makes to be dragged by its body (release the mouse capture, then tell the
/// window the caption was grabbed).
/// </summary>
internal static class NativeDrag
{
	[DllImport("user32.dll")]
	internal static extern bool ReleaseCapture();

	[DllImport("user32.dll")]
	internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
}
