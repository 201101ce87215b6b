using System;
using System.Windows.Forms;
using EnvDTE;

/// <summary>
/// Static ways into the host for code that is not a pack: the owner window of dialogs, a window's text document,
/// Object Explorer, and the active window's connection.
/// </summary>
internal static class C12Link
{
    /// <summary>The SSMS main window as the owner of the packs' dialogs (null where it is no native window).</summary>
    public static IWin32Window MainWindow
    {
        get
        {
            C12Host host = C12Host.Current;
            if (host == null || System.Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return null;
            }
            return new MainWindowHandle(host.Dte.MainWindow.HWnd);
        }
    }

    public static IWin32Window OwnerWindow
    {
        get { return MainWindow; }
    }

    public static IWin32Window e
    {
        get { return MainWindow; }
    }

    /// <summary>Object Explorer.</summary>
    public static ExplorerSet c
    {
        get { return C12Host.Current.Explorer; }
    }

    /// <summary>The active query window, whose connection the packs read.</summary>
    public static EditorSet d
    {
        get { return C12Host.Current.Editor; }
    }

    /// <summary>The text document shown in a window, or null when the window shows none.</summary>
    public static TextDocument GetTextDocument(Window window)
    {
        if (window == null || window.Document == null)
        {
            return null;
        }
        return window.Document.Object("TextDocument") as TextDocument;
    }

    public static TextDocument First(Window window)
    {
        return GetTextDocument(window);
    }

    public static TextDocument a(Window window)
    {
        return GetTextDocument(window);
    }

    public static TextDocument Second(Document document)
    {
        return document == null ? null : document.Object("TextDocument") as TextDocument;
    }

    private sealed class MainWindowHandle : IWin32Window
    {
        public MainWindowHandle(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }
    }
}
