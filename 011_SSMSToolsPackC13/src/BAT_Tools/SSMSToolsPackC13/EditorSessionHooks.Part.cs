using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// The rest of EditorSessionHooks: at start it takes the editor's command holders from the host and names its status
/// label; the query backup and the formatting options; <c>k</c> parses the script between two edit points and returns
/// the statement at a line and column (1-based).
/// </summary>
public partial class EditorSessionHooks
{
    private readonly QueryBackup _queryBackup = new QueryBackup();

    private EditorOptions _formattingOptions => Host.Options;

    public override void Start()
    {
        _statusLabelName = "SSMSToolsPackStartTime";
        _editorCommands = Host.CommandHolders.OfType<EditorCommands>().First();
        _objectExplorerFind = Host.CommandHolders.OfType<ObjectExplorerFind>().First();
        _tabManager = Host.CommandHolders.OfType<TabManager>().First();
        _tabFilterHost = new TabFilterHost();
        _diagnosticsBootstrap = new DiagnosticsBootstrap();
    }

    internal static TSqlStatement k(EditPoint start, EditPoint end, int line, int column, out ParseError parseError)
    {
        parseError = null;
        string script = start.GetText(end);
        IList<ParseError> errors;
        TSqlFragment fragment = new TSql130Parser(true).Parse(new StringReader(script), out errors);
        if (errors.Count > 0)
        {
            parseError = errors[0];
            return null;
        }
        TSqlScript parsed = fragment as TSqlScript;
        return parsed?.Batches.SelectMany(b => b.Statements).FirstOrDefault(s => Encloses(s, line, column));
    }

    private static bool Encloses(TSqlFragment fragment, int line, int column)
    {
        TSqlParserToken first = fragment.ScriptTokenStream[fragment.FirstTokenIndex];
        TSqlParserToken last = fragment.ScriptTokenStream[fragment.LastTokenIndex];
        int lastColumn = last.Column + (last.Text ?? "").Length;
        bool afterStart = line > first.Line || line == first.Line && column >= first.Column;
        bool beforeEnd = line < last.Line || line == last.Line && column <= lastColumn + 1;
        return afterStart && beforeEnd;
    }
}
