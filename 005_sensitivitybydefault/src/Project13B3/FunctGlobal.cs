/*
 * Gives add-in code static access to SQL Server Management Studio shell services, plus helpers
 * that get a TextDocument from an EnvDTE window or document. The locked getters read ServiceCache
 * under one shared lock, so concurrent callers read one at a time. The lock is released before the
 * caller uses the returned object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Collections;
using System.Windows.Forms;

using System.Web;


using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.RegisteredServers;

using EnvDTE;
using EnvDTE80;
using SqlWorkbench.Interfaces;

[System.Runtime.InteropServices.ComVisible(false)]
public static class VsServiceAccessor
{
    #region Globals
    /// <summary>
    /// Shared by every locked getter below; RegisteredServers does not take it.
    /// </summary>
    private static readonly object sync = new object();

    public static char Separator = '|';
    #endregion Globals

    #region SSMS

    public static IObjectExplorerService ObjectExplorerService
    {
        get 
        {
            lock (VsServiceAccessor.sync)
            {
                // Asked of the service provider on every read rather than held here; the as-cast
                // yields null when the provider returns nothing or an object of another type.
                return ServiceCache.ServiceProvider
                    .GetService(typeof(IObjectExplorerService)) as IObjectExplorerService;
            }
        }
    }

    public static IScriptFactory ScriptFactory
    {
        get
        {
            lock (VsServiceAccessor.sync)
            {
                return ServiceCache.ScriptFactory;
            }
        }
    }

    public static IWin32Window MainShellWindow
    {
        get
        {
            lock (VsServiceAccessor.sync)
            {
                return ServiceCache.MainShellWindow;
            }
        }
    }

    public static IVsMonitorSelection VsMonitorSelection
    {
        get
        {
            lock (VsServiceAccessor.sync)
            {
                return ServiceCache.VSMonitorSelection;
            }
        }
    }

    public static IList<RegisteredServer> RegisteredServers
    {
        get
        {
            try
            {
                // Gathers servers from all nested groups under the database engine group, not only
                // its direct children.
                return RegisteredServersStore.LocalFileStore
                            .DatabaseEngineServerGroup
                            .GetDescendantRegisteredServers();
            }
            catch (System.Exception ex)
            {
                TraceLog.LogError("Registered Servers", ex.Message, ex);
                // Any exception is logged and swallowed, so callers must handle a null list rather
                // than a thrown error.
                return null;
            }
        }
    } 

    #endregion SSMS

    #region SSMS_Methods

    /// <summary>
    /// A null window throws while a window without a document returns null, so callers get two
    /// different failure signals; a document whose automation object is not a TextDocument also
    /// gives null.
    /// </summary>
    public static TextDocument GetActiveTextDocument(Window docWindow)
    {
        if (docWindow == null) { throw new Exception("No active document."); }
        if(docWindow.Document == null) {return null;}
        
        return docWindow.Document.Object("TextDocument") as TextDocument;
    }

    public static TextDocument AsTextDocument(Document doc)
    {
        if (doc == null) { throw new Exception("No active document."); }
        return doc.Object("TextDocument") as TextDocument;
    }
    #endregion SSMS_Methods
}
