using System;
using System.Collections.Generic;
using System.IO;
using EnvDTE;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// The editor enhancements' start: their helpers, the options command, and the hooks on query execution
/// (remember the connection and check the script before it runs; the start time and tab names after).
/// </summary>
public partial class EdPlusFeatures
{
    private CommandEvents executeEvents;

    protected internal override void Start()
    {
        statusLabelName = "SSMSToolsPackStartTime";
        filterHost = new FilterHost(Host);
        editorCommandHandler = new EditorCommandHandler(Host);
        explorerMenuCommands = new ExplorerMenuCommands(Host);
        shortcutRegistrar = new ShortcutRegistrar(Host);
        tabManager = new C12TabManager(Host);
        addOptionsCommand();
        executeEvents = Host.QueryExecuteEvents();
        executeEvents.BeforeExecute += (string guid, int id, object customIn, object customOut, ref bool cancel) =>
        {
            rememberConnection(guid, id, ref customIn, ref customOut, ref cancel);
            onBeforeExecute(guid, id, ref customIn, ref customOut, ref cancel);
        };
        executeEvents.AfterExecute += (guid, id, customIn, customOut) => onAfterExecute(guid, id, ref customIn, ref customOut);
    }

    /// <summary>
    /// Parses the text between two edit points and returns the statement that holds the position (1-based line
    /// and column); null with the first parse error when the text does not parse, or null when no statement holds it.
    /// </summary>
    internal static TSqlStatement k(EditPoint start, EditPoint end, int line, int column, out ParseError error)
    {
        error = null;
        IList<ParseError> errors;
        TSqlFragment script = new TSql120Parser(true).Parse(new StringReader(start.GetText(end)), out errors);
        if (errors.Count > 0)
        {
            error = errors[0];
            return null;
        }
        foreach (TSqlBatch batch in ((TSqlScript)script).Batches)
        {
            foreach (TSqlStatement statement in batch.Statements)
            {
                TSqlParserToken last = statement.ScriptTokenStream[statement.LastTokenIndex];
                bool afterStart = line > statement.StartLine || (line == statement.StartLine && column >= statement.StartColumn);
                bool beforeEnd = line < last.Line || (line == last.Line && column <= last.Column + last.Text.Length);
                if (afterStart && beforeEnd)
                {
                    return statement;
                }
            }
        }
        return null;
    }
}
