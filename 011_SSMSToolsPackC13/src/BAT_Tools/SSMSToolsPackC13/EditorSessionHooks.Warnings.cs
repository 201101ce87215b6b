using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;

/// <summary>
/// The rest of EditorSessionHooks: before a query runs, the statements that need a second look (TRUNCATE, UPDATE or
/// DELETE without WHERE, DROP TABLE or DATABASE, a transaction left open) are listed; the query runs only when the user
/// says Yes.
/// </summary>
public partial class EditorSessionHooks
{
    private void CheckDangerousStatements(string guid, int id, ref object customIn, ref object customOut, ref bool cancelDefault)
    {
        TextDocument document = Explorer.First(Host.DTE2.ActiveWindow);
        if (!EdPlusSettings.a().Enabled || document == null)
        {
            return;
        }
        string script = document.Selection.Text != "" ? document.Selection.Text : document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
        TSqlFragment fragment = new TSql130Parser(true).Parse(new StringReader(script), out IList<ParseError> errors);
        if (fragment == null || errors.Count > 0)
        {
            return;
        }
        TransactionAwareVisitor visitor = new TransactionAwareVisitor(0, 0);
        fragment.Accept(visitor);
        List<ListItem> operations = visitor.CollectResults();
        if (operations.Count == 0)
        {
            return;
        }
        string message = string.Join(Environment.NewLine, operations.Select(o => o.Code + ": " + o.Title + " (" + o.Note + ")"));
        if (MessageBox.Show(message + Environment.NewLine + Environment.NewLine + "Execute the query anyway?", "SSMS Tools Pack - Dangerous statements", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
        {
            cancelDefault = true;
        }
    }
}
