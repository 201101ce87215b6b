/*
 * Static access point for Management Studio services, registered servers, SQL connections and text
 * documents. The service getters share one lock and read through the ServiceCache on every call
 * rather than storing results. The connection helpers turn a UIConnectionInfo into a SqlClient
 * connection string and then into an unopened SqlConnection.
 */
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

[ComVisible(false)]
public static class ShellHelper
{
    /// <summary>
    /// Single lock shared by all four service getters, so only one of those reads runs at a time.
    /// </summary>
    static private readonly object syncRoot = new object();

    static public Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.IObjectExplorerService ObjectExplorerService
    {
        get
        {
            lock (syncRoot)
            {
                return Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.ServiceProvider.GetService(typeof(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.IObjectExplorerService)) as Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.IObjectExplorerService;
            }
        }
    }

    static public Microsoft.SqlServer.Management.UI.VSIntegration.Editors.IScriptFactory ScriptFactory
    {
        get
        {
            lock (syncRoot)
            {
                return Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.ScriptFactory;
            }
        }
    }

    static public System.Windows.Forms.IWin32Window MainShellWindow
    {
        get
        {
            lock (syncRoot)
            {
                return Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.MainShellWindow;
            }
        }
    }

    static public Microsoft.SqlServer.Management.UI.VSIntegration.IVsMonitorSelection VsMonitorSelection
    {
        get
        {
            lock (syncRoot)
            {
                return Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache.VSMonitorSelection;
            }
        }
    }

    /// <summary>
    /// Returns every registered server under the local database-engine group, descendants included.
    /// On any failure it logs the exception and returns null, so callers must handle null.
    /// </summary>
    static public IList<Microsoft.SqlServer.Management.RegisteredServers.RegisteredServer> RegisteredServers
    {
        get
        {
            try
            {
                return Microsoft.SqlServer.Management.RegisteredServers.RegisteredServersStore.LocalFileStore.DatabaseEngineServerGroup.GetDescendantRegisteredServers();
            }
            catch (Exception ex)
            {
                TraceLogger.LogException("[Instances] Failed to load instances.", ex.Message, ex);
                return null;
            }
        }
    }

    #region ServerConnection related
    /// <summary>
    /// Returns a connection string for the given connection info.
    /// </summary>
    /// <param name="connectionInfo"></param>
    /// <returns></returns>
    static public string ConnectionString(UIConnectionInfo connectionInfo)
    {
        // Uses the connection's own DATABASE option, falling back to MASTER.
        return BuildConnectionString(connectionInfo, false);
    }

    /// <summary>
    /// Returns a connection string for the given connection info.
    /// </summary>
    /// <param name="connectionInfo"></param>
    /// <param name="useMaster"></param>
    static public string BuildConnectionString(UIConnectionInfo connectionInfo, bool useMaster)
    {
        // A null connection info yields a null string, which CreateConnection then passes straight
        // to the SqlConnection constructor.
        if (connectionInfo == null)
        {
            return null;
        }

        var connStrBuilder = new SqlConnectionStringBuilder();

        connStrBuilder.Password = connectionInfo.Password;
        connStrBuilder.UserID = connectionInfo.UserName;

        // Integrated security is chosen whenever the password is null or empty, even though UserID
        // and Password are still set.
        connStrBuilder.IntegratedSecurity = string.IsNullOrEmpty(connectionInfo.Password);
        connStrBuilder.DataSource = connectionInfo.ServerName;
        if (useMaster)
        {
            connStrBuilder.InitialCatalog = "MASTER";
        }
        else
        {
            // If the DATABASE advanced option is null, the catalog falls back to MASTER; with
            // useMaster true the option is never read.
            connStrBuilder.InitialCatalog = connectionInfo.AdvancedOptions["DATABASE"] ?? "MASTER";
        }

        connStrBuilder.ApplicationName = "SSMSTools Toolkit";
        return connStrBuilder.ToString();
    }

    /// <summary>
    /// Creates a new connection that is ready to open.
    /// </summary>
    /// <param name="connectionInfo"></param>
    /// <param name="useMaster"></param>
    /// <returns></returns>
    static public SqlConnection CreateConnection(UIConnectionInfo connectionInfo, bool useMaster)
    {
        // The connection is only constructed, not opened; callers open and dispose it.
        SqlConnection conn = new SqlConnection(BuildConnectionString(connectionInfo, useMaster));
        return conn;
    }

    /// <summary>
    /// Creates a new connection that is ready to open.
    /// </summary>
    /// <param name="connectionInfo"></param>
    /// <returns></returns>
    static public SqlConnection OpenConnection(UIConnectionInfo connectionInfo)
    {
        // Despite its name, this returns an unopened connection on the connection's own database,
        // the same as CreateConnection with useMaster false.
        return CreateConnection(connectionInfo, false);
    }
    #endregion

    /// <summary>
    /// Cast a document to a TextDocument (if possible).
    /// </summary>
    /// <param name="window"></param>
    /// <returns></returns>
    static public TextDocument GetActiveTextDocument(Window window)
    {
        // A null window throws, while a window with no document returns null, so callers must
        // handle both.
        if (window == null)
        {
            throw new Exception("w is null.");
        }

        if (window.Document == null)
        {
            return null;
        }

        // Returns null when the document's object is not a TextDocument, for example when the
        // document is not a text editor.
        return window.Document.Object("TextDocument") as TextDocument;
    }

    /// <summary>
    /// Cast a document to a TextDocument (if possible).
    /// </summary>
    /// <param name="document"></param>
    /// <returns></returns>
    static public TextDocument GetTextDocument(Document document)
    {
        if (document == null)
        {
            // A null document throws; a document whose object is not a TextDocument returns null.
            throw new Exception("d is null");
        }

        return document.Object("TextDocument") as TextDocument;
    }
}
