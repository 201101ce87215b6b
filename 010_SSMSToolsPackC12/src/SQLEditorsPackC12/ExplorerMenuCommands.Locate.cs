using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// Finds the object named under the cursor (or in the selection) in Object Explorer: the name is read with the
/// T-SQL parser, completed with the window's server and database, and the node of that path is selected; a
/// folder that is not filled yet is expanded first and the search runs again when it is.
/// </summary>
internal sealed partial class ExplorerMenuCommands
{
    private readonly C12Host host;
    private string pendingPath;

    public ExplorerMenuCommands(C12Host host)
    {
        this.host = host;
        treeExpandHandler = new TreeViewEventHandler(OnExplorerNodeExpanded);
        AddFindCommand();
        AddContextFindCommand();
    }

    /// <summary>The name at the cursor of the active query window.</summary>
    private SchemaObjectName f()
    {
        TextDocument document = C12Link.GetTextDocument(host.Dte.ActiveWindow);
        if (document == null)
        {
            return null;
        }
        TextSelection selection = document.Selection;
        return NameAt(document, selection.ActivePoint.Line, selection.ActivePoint.LineCharOffset);
    }

    /// <summary>The name at the start of the selection (the editor's context menu).</summary>
    private SchemaObjectName g()
    {
        TextDocument document = C12Link.GetTextDocument(host.Dte.ActiveWindow);
        if (document == null)
        {
            return null;
        }
        TextSelection selection = document.Selection;
        return NameAt(document, selection.TopPoint.Line, selection.TopPoint.LineCharOffset);
    }

    private static SchemaObjectName NameAt(TextDocument document, int line, int column)
    {
        IList<ParseError> errors;
        TSqlFragment script = new TSql120Parser(true).Parse(new StringReader(document.StartPoint.CreateEditPoint().GetText(document.EndPoint)), out errors);
        SchemaNameCollector collector = new SchemaNameCollector(line - 1, column - 1);
        script.Accept(collector);
        return collector.GetSchemaObjectName();
    }

    /// <summary>Selects the object's node: 1 found, 2 no connected query window, 3 no name or no such node, 4 the folder is being filled.</summary>
    private int h(SchemaObjectName name)
    {
        UIConnectionInfo connection = host.Editor.ConnectionInfo;
        if (connection == null)
        {
            return 2;
        }
        if (name == null || name.BaseIdentifier == null)
        {
            return 3;
        }
        string database = name.DatabaseIdentifier != null ? name.DatabaseIdentifier.Value : UIConnectionInfoUtil.GetDatabaseName(connection) ?? "master";
        string schema = name.SchemaIdentifier != null ? name.SchemaIdentifier.Value : "dbo";
        pendingPath = connection.ServerName + "/Databases/" + database + "/" + schema + "." + name.BaseIdentifier.Value;
        if (SynchronizeExplorerNode(pendingPath))
        {
            return 1;
        }
        System.Windows.Forms.TreeNode[] databases = host.Explorer.Tree.Nodes.Find(connection.ServerName + "/Databases", true);
        if (databases.Length > 0 && !databases[0].IsExpanded)
        {
            host.Explorer.Expanded((TreeViewEventHandler)treeExpandHandler);
            databases[0].Expand();
            return 4;
        }
        return 3;
    }

    /// <summary>The folder was filled: select the node looked for.</summary>
    private void l(object sender, EventArgs e)
    {
        if (pendingPath != null)
        {
            SynchronizeExplorerNode(pendingPath);
        }
    }
}
