using System;
using System.Runtime.InteropServices;

/// <summary>
/// user32 calls the borderless forms use to be dragged by their title (release the mouse capture, then send
/// WM_NCLBUTTONDOWN on the caption), and the tree's scroll message; each under its short and its long name.
/// </summary>
internal static class Duplex
{
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    public static extern IntPtr a(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    public static bool e() => ReleaseCapture();

    public static int c(IntPtr hWnd, int msg, int wParam, int lParam) => SendMessage(hWnd, msg, wParam, lParam);
}
