using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// Run a script on multiple databases: the databases of the active query window's server are offered in
/// <see cref="TargetSelectionForm"/>; the window's script (or its selection) goes, after a USE of each database checked
/// there (and a PRINT of the time when progress tracking is checked), into a new query window, or one a database.
/// </summary>
internal sealed class C13MultipleTargetsCommands
{
    private bool RunScriptOnMultipleTargets()
    {
        UIConnectionInfo connection = QueryWindow.Active?.Connection;
        TextDocument document = Explorer.Second(DteHost.Dte.ActiveDocument);
        if (connection == null || document == null)
        {
            return false;
        }
        string script = document.Selection.IsEmpty ? document.StartPoint.CreateEditPoint().GetText(document.EndPoint) : document.Selection.Text;
        using (TargetSelectionForm form = new TargetSelectionForm(new Server(connection.ServerName)))
        {
            if (form.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            List<string> parts = form.GetCheckedDatabases().Select(target => "USE [" + target.Database + "]\r\nGO\r\n"
                + (form.AddsProgressTracking() ? "PRINT '" + target.GetBody() + " ' + CONVERT(varchar(23), GETDATE(), 121)\r\n" : "") + script + "\r\nGO\r\n").ToList();
            foreach (string text in form.ShouldOpenNewWindow() ? parts : new List<string> { string.Concat(parts) })
            {
                ServiceCache.ScriptFactory.CreateNewBlankScript(ScriptType.Sql, connection, null);
                Explorer.Second(DteHost.Dte.ActiveDocument)?.StartPoint.CreateEditPoint().Insert(text);
            }
        }
        return true;
    }
}
