/*
 * Gives static access to Management Studio shell services and turns EnvDTE windows and documents
 * into text documents. Each service getter queries ServiceCache anew under one shared lock, so
 * nothing is cached here and repeated calls repeat the lookup. RegisteredServers collects the
 * servers below the local store's Database Engine group, and it logs and returns null on failure.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;
using System.Windows.Forms;

[ComVisible(false)]
public static class VsServices
{
    /// <summary>
    /// This lock object is shared by the four service getters; it is held only while a lookup runs,
    /// not while the returned service is used.
    /// </summary>
    private static readonly object err = new object();
    public static char Delimiter = (char)IntTable.fh(23);

    public static IObjectExplorerService ObjectExplorerService
    {
        get
        {
            lock (err)
            {
                return Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.ServiceProvider.GetService(typeof(IObjectExplorerService)) as IObjectExplorerService;
            }
        }
    }

    public static IScriptFactory ScriptFactory
    {
        get
        {
            lock (err)
            {
                return Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.ScriptFactory;
            }
        }
    }

    public static IWin32Window MainWindow
    {
        get
        {
            lock (err)
            {
                return Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.MainShellWindow;
            }
        }
    }

    public static Microsoft.SqlServer.Management.UI.VSIntegration.IVsMonitorSelection MonitorSelection
    {
        get
        {
            lock (err)
            {
                return Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.VSMonitorSelection;
            }
        }
    }

    public static IList<Microsoft.SqlServer.Management.RegisteredServers.RegisteredServer> RegisteredServers
    {
        get
        {
            try
            {
                return Microsoft.SqlServer.Management.RegisteredServers.RegisteredServersStore.LocalFileStore.DatabaseEngineServerGroup.GetDescendantRegisteredServers();
            }
            catch (Exception ex)
            {
                TraceLogger.LogException(StringTable.fd(13554), ex.Message, ex);
                // Null means the list could not be read, so callers must check for it before
                // iterating.
                return null;
            }
        }
    }

    // Get a TextDocument from a Window containing a SQL Document -- throws an exception if the window is null
    public static EnvDTE.TextDocument GetTextDocument(EnvDTE.Window win)
    {
        if (win == null) throw new Exception(StringTable.fd(13558));
        // A window without a document yields null rather than an exception; null also comes back
        // when Object returns something that is not a TextDocument.
        if (win.Document == null) return null;
        return win.Document.Object(StringTable.fd(13543)) as EnvDTE.TextDocument;
    }

    public static EnvDTE.TextDocument ToTextDocument(EnvDTE.Document buf)
    {
        // Unlike a window without a document in GetTextDocument, a null buffer is treated as an
        // error here.
        if (buf == null) throw new Exception(StringTable.fd(13522));
        return buf.Object(StringTable.fd(13509)) as EnvDTE.TextDocument;
    }
}
