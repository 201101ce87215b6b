/*
 * Gives static access to shell services taken from ServiceCache, to the registered database engine
 * servers in the local file store, and to the TextDocument behind an editor window or document.
 * The four service getters share one lock object, so only one lookup runs at a time, but each
 * returned object is used by the caller outside that lock. ObjectExplorerService asks
 * ServiceCache.ServiceProvider again on every read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.SqlServer.Management.RegisteredServers;

[ComVisible(false)]
public static class ShellServices
{
    private static readonly object syncRoot = new object();
    /// <summary>
    /// Public and not readonly, so a write from any caller changes it for all later readers.
    /// </summary>
    public static char Delimiter = (char)IntConstants.fi(23);

    public static IObjectExplorerService ObjectExplorerService
    {
        get
        {
            lock (syncRoot)
            {
                var objectExplorer = ServiceCache.ServiceProvider.GetService(typeof(IObjectExplorerService)) as IObjectExplorerService;
                return objectExplorer;
            }
        }
    }

    public static IScriptFactory ScriptFactory
    {
        get
        {
            lock (syncRoot)
            {
                var scriptFactory = ServiceCache.ScriptFactory;
                return scriptFactory;
            }
        }
    }

    public static IWin32Window MainShellWindow
    {
        get
        {
            lock (syncRoot)
            {
                var mainShellWindow = ServiceCache.MainShellWindow;
                return mainShellWindow;
            }
        }
    }

    public static IVsMonitorSelection MonitorSelection
    {
        get
        {
            lock (syncRoot)
            {
                var vsMonitorSelection = ServiceCache.VSMonitorSelection;
                return vsMonitorSelection;
            }
        }
    }

    public static IList<RegisteredServer> RegisteredServers
    {
        get
        {
            try
            {
                // Any failure here is logged and turned into null, so callers must check for null
                // rather than expect an empty list.
                return RegisteredServersStore.LocalFileStore.DatabaseEngineServerGroup.GetDescendantRegisteredServers();
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to lookup all registered servers", ex.Message, ex);
                return null;
            }
        }
    }

    public static TextDocument GetTextDocumentFromWindow(Window window)
    {
        // A null window throws, but a window with no document gives null; the as cast also gives
        // null when the object is not a TextDocument.
        if (window == null) { throw new Exception("Window is null"); }
        if (window.Document == null) { return null; }
        return window.Document.Object("TextDocument") as TextDocument;
    }

    public static TextDocument GetTextDocument(Document doc)
    {
        if (doc == null) { throw new Exception("Doc is null"); }
        return doc.Object("TextDocument") as TextDocument;
    }
}
