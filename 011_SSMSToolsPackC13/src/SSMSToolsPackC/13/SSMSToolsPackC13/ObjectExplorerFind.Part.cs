using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// The rest of ObjectExplorerFind: the object name under the caret (or the selected text) of the active query window,
/// and its selection in Object Explorer (server\Databases\database\folder\schema.name); the result code says
/// 1 selected, 2 Object Explorer is empty, 3 the server is not in it, 4 the object was not found.
/// </summary>
internal sealed partial class ObjectExplorerFind
{
    private static readonly string[] Folders = { "Tables", "Views", "Programmability\\Stored Procedures", "Programmability\\Functions\\Table-valued Functions", "Programmability\\Functions\\Scalar-valued Functions", "Synonyms" };

    private SchemaObjectName pending;

    private SchemaObjectName GetObjectFromType()
    {
        TextDocument document = Explorer.Second(ShellServices.Dte.ActiveDocument);
        if (document == null)
        {
            return null;
        }
        TextSelection selection = document.Selection;
        string script = document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
        TSqlFragment fragment = new TSql130Parser(true).Parse(new StringReader(script), out IList<ParseError> errors);
        SchemaNameVisitor visitor = new SchemaNameVisitor(selection.ActivePoint.Line - 1, selection.ActivePoint.LineCharOffset - 1);
        fragment?.Accept(visitor);
        return visitor.GetSchemaName();
    }

    private SchemaObjectName GetObjectFromContainer()
    {
        TextDocument document = Explorer.Second(ShellServices.Dte.ActiveDocument);
        string text = document?.Selection.Text;
        if (string.IsNullOrWhiteSpace(text))
        {
            return GetObjectFromType();
        }
        SchemaObjectName name = new TSql130Parser(true).ParseSchemaObjectName(new StringReader(text.Trim()), out IList<ParseError> errors);
        return errors.Count == 0 ? name : null;
    }

    private int SelectObjectInExplorer(SchemaObjectName name)
    {
        if (name == null || name.BaseIdentifier == null)
        {
            return 4;
        }
        if (C13Host.Current.Services.u.l.Nodes.Count == 0)
        {
            return 2;
        }
        UIConnectionInfo connection = QueryWindow.Active?.Connection;
        string server = name.ServerIdentifier?.Value ?? connection?.ServerName;
        if (server == null || Explorer.TreeNavigator.FindNode(server) == null)
        {
            return 3;
        }
        string database = name.DatabaseIdentifier?.Value ?? (connection == null ? "" : UIConnectionInfoUtil.GetDatabaseName(connection));
        string objectName = (name.SchemaIdentifier?.Value ?? "dbo") + "." + name.BaseIdentifier.Value;
        pending = null;
        foreach (string folder in Folders)
        {
            if (this.SelectObjectIfExists(server + "\\Databases\\" + database + "\\" + folder + "\\" + objectName))
            {
                return 1;
            }
        }
        pending = name;
        return 4;
    }

    /// <summary>When Object Explorer finished filling a node, the object not found before is looked for again.</summary>
    private void ObjectExplorerHierarchy_EndAsynchronousUpdate(object sender, EventArgs e)
    {
        if (pending != null)
        {
            this.SelectObjectInExplorer(pending);
        }
    }
}
