using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// Static helpers on the host: a window's text document, the active connection, a connection's display name and
/// the owner window for the features' dialogs (under the names the features use).
/// </summary>
internal static class Tie
{
	internal static ConnectionContext ConnectionManager => C10Host.Current.WindowProvider;

	/// <summary>The owner of the features' dialogs: SSMS's main window when it is a control of this process, else
	/// none (a dialog is then shown unowned).</summary>
	internal static IWin32Window Kernel => Control.FromHandle(C10Host.Current.Dte.MainWindow.HWnd);

	internal static IWin32Window Owner => Kernel;

	internal static IWin32Window MainWindow => Kernel;

	internal static IWin32Window d => Kernel;

	/// <summary>The text document of a window, or null when the window holds none.</summary>
	internal static TextDocument GetTextDocument(Window window)
	{
		return window?.Document?.Object("TextDocument") as TextDocument;
	}

	internal static TextDocument GetTextDocument(EnvDTE.Document document)
	{
		return document?.Object("TextDocument") as TextDocument;
	}

	internal static TextDocument Document(Window window) => GetTextDocument(window);

	/// <summary>"server.database" of a connection ("server" when no database is chosen).</summary>
	internal static string GetConnectionName(UIConnectionInfo connection)
	{
		if (connection == null)
		{
			return "";
		}
		string database = connection.AdvancedOptions["DATABASE"];
		return string.IsNullOrEmpty(database) ? connection.ServerName : connection.ServerName + "." + database;
	}
}
