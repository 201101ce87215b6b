using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// Checks the script about to run (the selection, or the whole query window) for dangerous statements (an open
/// transaction, TRUNCATE, UPDATE or DELETE without WHERE, DROP TABLE) and asks whether to run it anyway.
/// </summary>
internal sealed partial class FilterHost
{
    private readonly C12Host host;

    public FilterHost(C12Host host)
    {
        this.host = host;
    }

    /// <summary>True when the user chose not to run the script.</summary>
    public bool ShouldCancel()
    {
        TextDocument document = C12Link.GetTextDocument(host.Dte.ActiveWindow);
        if (document == null)
        {
            return false;
        }
        string text = document.Selection.Text;
        int lineOffset = document.Selection.TopPoint.Line - 1;
        if (string.IsNullOrEmpty(text))
        {
            text = document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
            lineOffset = 0;
        }
        IList<ParseError> errors;
        TSqlFragment script = new TSql120Parser(true).Parse(new StringReader(text), out errors);
        if (errors.Count > 0)
        {
            return false;
        }
        OpenTransactionChecker checker = new OpenTransactionChecker(lineOffset, 0);
        script.Accept(checker);
        List<PageEntry> violations = checker.CollectViolations();
        if (violations.Count == 0)
        {
            return false;
        }
        string message = string.Join(System.Environment.NewLine, violations.Select(v => v.Name + ": " + v.Location + " (" + v.Note + ")"));
        return MessageBox.Show(C12Link.MainWindow, message + System.Environment.NewLine + System.Environment.NewLine + "Run the script anyway?",
            "SSMS Tools Pack - Execution check", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes;
    }
}
