using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// Static access to the SSMS main window, the active window's connection, the Object Explorer tree and the text
/// document of a window or document (one function under the several names the callers use).
/// </summary>
internal static class Explorer
{
    /// <summary>The SSMS main window, owner of the add-in's dialogs.</summary>
    public static IWin32Window e => MainWindow;

    public static IWin32Window MainWindow => Form.ActiveForm;

    public static ActiveWindowInfo Default { get; } = new ActiveWindowInfo();

    public static ObjectExplorerNavigator TreeNavigator { get; } = new ObjectExplorerNavigator();

    public static TextDocument First(Window window)
    {
        return GetTextDocument(window);
    }

    public static TextDocument Second(Document document)
    {
        return document == null ? null : (TextDocument)document.Object("TextDocument");
    }

    public static TextDocument GetCurrentDocument(Window window)
    {
        return GetTextDocument(window);
    }

    public static TextDocument a(Window window)
    {
        return GetTextDocument(window);
    }

    public static TextDocument GetTextDocument(Window window)
    {
        return window == null ? null : Second(window.Document);
    }

    internal sealed class ActiveWindowInfo
    {
        public ConnectionHolder CurrentlyActiveWndConnectionInfo
        {
            get
            {
                UIConnectionInfo info = QueryWindow.Active?.Connection;
                return info == null ? null : new ConnectionHolder(info);
            }
        }
    }

    internal sealed class ConnectionHolder
    {
        public ConnectionHolder(UIConnectionInfo info)
        {
            UIConnectionInfo = info;
        }

        public UIConnectionInfo UIConnectionInfo { get; }
    }
}
