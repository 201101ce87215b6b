using System.Linq;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// The third part of <see cref="ServerEntryControl"/>: the panel hands it its server, and Query opens a new
/// query window on the server, set to its database.
/// </summary>
public partial class ServerEntryControl
{
    public ServerEntryControl()
    {
        InitializeComponent();
    }

    internal void ShowServer(ServerInfo info)
    {
        SetMarkingWidth(pnlMarking.Width);
        SetConnectionModel(info);
    }

    private void o()
    {
        if (ConnectionToViewModel()?.c == null)
        {
            return;
        }
        Doublet.ScriptEditorService.CreateNewBlankScript(ScriptType.Sql, ConnectionToViewModel().c, null);
        string database = UIConnectionInfoUtil.GetDatabaseName(ConnectionToViewModel().c);
        EnvDTE.TextDocument document = Doublet.GetTextDocument(SelmeTroHost.Current?.Dte.ActiveWindow);
        if (document != null && !string.IsNullOrEmpty(database))
        {
            document.StartPoint.CreateEditPoint().Insert("USE [" + database.Replace("]", "]]") + "];\r\n");
        }
    }
}
