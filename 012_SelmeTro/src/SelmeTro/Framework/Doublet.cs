using System;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The editor's documents and windows: the text document of a window or document (read under five names), the
/// owner window for dialogs (SSMS's main shell window, <see cref="MainWindow"/>, also <see cref="e"/>) and SSMS's
/// script factory.
/// </summary>
internal static class Doublet
{
    public static IWin32Window MainWindow => ServiceCache.MainShellWindow;

    public static IWin32Window e => MainWindow;

    public static IScriptFactory ScriptEditorService => ServiceCache.ScriptFactory;

    public static TextDocument GetTextDocument(Window window)
    {
        return window?.Document?.Object("TextDocument") as TextDocument;
    }

    public static TextDocument GetStringEditorDocument(Window window) => GetTextDocument(window);

    public static TextDocument First(Window window) => GetTextDocument(window);

    public static TextDocument a(Window window) => GetTextDocument(window);

    public static TextDocument Second(Document document)
    {
        return document?.Object("TextDocument") as TextDocument;
    }
}
