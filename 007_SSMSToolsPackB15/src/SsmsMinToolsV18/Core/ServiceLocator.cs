/*
 * Static access point for host shell services and DTE text documents. Four properties read from
 * ServiceCache while holding one shared lock, so concurrent callers take turns; the lock covers
 * only the read, not later use of the returned object. RegisteredServers reads the local
 * registered-server store and turns any failure into a logged exception and a null result. The two
 * text-document helpers throw on a null argument and otherwise ask the DTE document for its
 * TextDocument automation object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.RegisteredServers;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

[ComVisible(false)]
public static class ServiceLocator
{
	private static readonly object syncRoot = new object();

	/// <summary>
	/// Public and writable; its initial character code comes from the IntConstants table.
	/// </summary>
	public static char Separator = (char)IntConstants.fi(23);

	public static IObjectExplorerService ObjectExplorerService
	{
		get
		{
			object obj = syncRoot;
			bool lockTaken = false;
			try
			{
				// Monitor.Enter with lockTaken is the expanded form of a lock statement: the
				// finally block calls Exit only if the lock was actually acquired.
				Monitor.Enter(obj, ref lockTaken);
				return ServiceCache.ServiceProvider.GetService(typeof(IObjectExplorerService)) as IObjectExplorerService;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}
	}

	public static IScriptFactory ScriptFactory
	{
		get
		{
			object obj = syncRoot;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				return ServiceCache.ScriptFactory;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}
	}

	public static IWin32Window ShellWindow
	{
		get
		{
			object obj = syncRoot;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				return ServiceCache.MainShellWindow;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}
	}

	public static IVsMonitorSelection MonitorSelection
	{
		get
		{
			object obj = syncRoot;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(obj, ref lockTaken);
				return ServiceCache.VSMonitorSelection;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(obj);
				}
			}
		}
	}

	public static IList<RegisteredServer> RegisteredServers
	{
		get
		{
			try
			{
				return RegisteredServersStore.LocalFileStore.DatabaseEngineServerGroup.GetDescendantRegisteredServers();
			}
			catch (Exception ex)
			{
				// Any exception is logged and reported as null, so callers must handle null rather
				// than an empty list.
				DiagnosticsLog.LogException("Unable to example the local registered servers.", ex.Message, ex);
				return null;
			}
		}
	}

	public static TextDocument GetTextDocumentFromWindow(Window window)
	{
		if (window == null)
		{
			throw new Exception("Can not be null");
		}
		// A window without a document yields null rather than throwing; only a null window throws.
		if ((window.Document == null) ? true : false)
		{
			return null;
		}
		// The as cast yields null if the document offers no TextDocument object.
		return window.Document.Object("TextDocument") as TextDocument;
	}

	public static TextDocument GetTextDocumentFromDocument(Document document)
	{
		if (document == null)
		{
			throw new Exception("Can not be null");
		}
		return document.Object("TextDocument") as TextDocument;
	}
}
