using System;
using System.Runtime.InteropServices;

/// <summary>
/// Win32 calls that let a borderless form be dragged: release the mouse capture, then send the caption-hit message.
/// </summary>
public static class C12Twin
{
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    public static bool e()
    {
        return ReleaseCapture();
    }

    public static int c(IntPtr hWnd, int msg, int wParam, int lParam)
    {
        return SendMessage(hWnd, msg, wParam, lParam);
    }
}
