/*
 * Handles an editor command that acts on a '*' typed just before the caret. ExpandStar checks the
 * settings, confirms the '*', parses the whole buffer, and finds the statement, star expression
 * and FROM clause at the caret. It then gathers the table sources and common-table-expression
 * columns and passes them to HandleExpandStar. Parse errors and column listings appear in
 * SelmeTroCountdownForm popups, which OnBeforeExec closes before the next command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class WildcardCommandHandler
{
    /// <summary>
    /// Any exception raised while closing popups is swallowed, and the method always returns false,
    /// since S_OK is 0.
    /// </summary>
    private bool OnBeforeExec(VSConstants.VSStd2KCmdID vsd2KcmdId, IVsTextView vsTextView, IntPtr pvaIn)
    {
        // Close any popups left open by earlier expansions
        try
        {
            // ToList takes a snapshot first, because closing a form removes it from
            // Application.OpenForms while the loop would still be enumerating it.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f is SelmeTroCountdownForm).ToList())
                form.Close();
        }
        catch
        {
        }

        return VSConstants.S_OK == 1;
    }

    private bool ExpandStar(VSConstants.VSStd2KCmdID vsd2KcmdId, IVsTextView vsTextView, IntPtr pvaIn)
    {
        // If expand functionality is disabled then just return;
        var s = SelmeTroEdPlusSettings.GetInstance();
        // An EnableExpandStar value of 0 turns expansion off, 1 allows only TAB and 2 only RETURN;
        // any other value lets every command through.
        if (!s.Enabled || (s.EnableExpandStar == 0)
            || (s.EnableExpandStar == 1 && vsd2KcmdId != VSConstants.VSStd2KCmdID.TAB)
            || (s.EnableExpandStar == 2 && vsd2KcmdId != VSConstants.VSStd2KCmdID.RETURN))
            return VSConstants.S_OK == 1;

        // Get the caret position
        vsTextView.GetCaretPos(out var lastCaretPosLine, out var lastCaretPosColumn);

        // Get the text before the caret
        vsTextView.GetBuffer(out var vsTextLines);
        string textBeforeCaret = null;
        // At column 1 only one character precedes the caret, so only that character is read;
        // otherwise the two preceding characters are read and the one next to the caret must be
        // '*'.
        if (lastCaretPosColumn <= 1)
        {
            vsTextLines.GetLineText(lastCaretPosLine, lastCaretPosColumn - 1, lastCaretPosLine, lastCaretPosColumn,
                out textBeforeCaret);
            if (textBeforeCaret != "*")
                return VSConstants.S_OK == 1;
        }
        else
        {
            vsTextLines.GetLineText(lastCaretPosLine, lastCaretPosColumn - 2, lastCaretPosLine, lastCaretPosColumn,
                out textBeforeCaret);
            if (textBeforeCaret == null || textBeforeCaret == StringLookup.GetString(95673) || textBeforeCaret[1] != '*')
                return VSConstants.S_OK == 1;
        }

        // Get line # and text of the last line of the editor
        vsTextLines.GetLineCount(out var totalLinesCount);
        // The edit points run from (0,0) to the end of the last line, so the parser sees the
        // entire buffer rather than only the current statement.
        vsTextLines.GetLengthOfLine(totalLinesCount - 1, out var lastLineLength);
        vsTextLines.CreateEditPoint(0, 0, out var textLinesPointStart /* out object */);
        vsTextLines.CreateEditPoint(totalLinesCount - 1, lastLineLength, out var textLinesPointEnd /* out object */);
        // The zero-based caret line and column are shifted by one for the parser, so a caret at
        // (4, 10) becomes (5, 11).
        var parseResult = SettingsConnectionHost.GetParseResult(textLinesPointStart as EditPoint, textLinesPointEnd as EditPoint, lastCaretPosLine + 1, lastCaretPosColumn + 1);
        if (parseResult.GetFragment() == null)
        {
            var errMsg = "";
            if (parseResult.GetParseError() == null)
            {
                errMsg = $"Parse Error:{Environment.NewLine}";
            }
            else
            {
                errMsg = $"Parse Error:{Environment.NewLine}{parseResult.GetParseError().Message}{Environment.NewLine}Error location is on line {parseResult.GetParseError().Line.ToString()}, column {parseResult.GetParseError().Column.ToString()}{Environment.NewLine}";
            }

            var sqlResult = new SelmeTroCountdownForm(EmbeddedDataReader.GetInt(392), true);
            sqlResult.SetMessage(errMsg);
            sqlResult.Show(Doublet.MainWindow);
            return VSConstants.S_OK == 1;
        }

        // Find the statement and the star expression at the caret
        var queryNodes = new QueryNodeCollector(lastCaretPosLine, lastCaretPosColumn);
        parseResult.GetFragment().Accept(queryNodes);
        if (queryNodes.GetSelectStar() == null || queryNodes.GetStatement() == null)
        {
            return VSConstants.S_OK == 1;
        }

        var fromClause = queryNodes.GetFromClause();
        if (fromClause == null)
        {
            return VSConstants.S_OK == 1;
        }

        // Get the tables of the FROM clause and the columns of common table expressions
        var fromClauseScanner = new TableSourceCollector(lastCaretPosLine, lastCaretPosColumn);
        fromClauseScanner.SetKnownTables(parseResult.GetItems());
        fromClause.Accept(fromClauseScanner);
        // This collector needs the table list filled by the FROM scan, so it must run after that
        // scan, and it visits the whole statement rather than only the FROM clause.
        var cteColumns = new CteColumnCollector(fromClauseScanner.GetTables(), lastCaretPosLine, lastCaretPosColumn);
        queryNodes.GetStatement().Accept(cteColumns);

        return HandleExpandStar(vsTextView, vsTextLines, queryNodes.GetSelectStar(), fromClauseScanner.GetTables());
    }

    /// <summary>
    /// With no tables there is no prefix, one table follows IncludeTableAliasForSingleTable, and
    /// two or more always get a prefix; for example, 3 gives true.
    /// </summary>
    private bool ShouldPrefixAlias(int tableCount)
    {
        if (tableCount == 0) return false;

        return tableCount == 1
            ? SelmeTroEdPlusSettings.GetInstance().IncludeTableAliasForSingleTable
            : tableCount > 1;
    }

    /// <summary>
    /// Each entry becomes a numbered line; an empty server or catalog falls back to the default and
    /// an empty database prints NULL. For example, entry 1 with an empty server, catalog A,
    /// database B, schema C and default server S gives "1 : S : A : B : C".
    /// </summary>
    private void ShowColumnResults(List<SelmeTroDerivedTableInfo> columns, string defaultServer, string defaultCatalog)
    {
        if (columns.Count == 0) return;

        var s = StringLookup.GetString(95515) + Environment.NewLine + Environment.NewLine;
        var lineCount = 1;
        foreach (var col in columns)
        {
            s += lineCount + " : ";
            s += col.ServerName != "" ? col.ServerName + " : " : defaultServer + " : ";
            s += col.CatalogName != "" ? col.CatalogName + " : " : defaultCatalog + " : ";
            s += col.DatabaseName != "" ? col.DatabaseName + " : " : "NULL : ";
            if (col.SchemaName != "")
                s += col.SchemaName;
            if (col.Suffix != "")
                s += col.Suffix;

            s += Environment.NewLine;
            lineCount++;
        }

        s = s + Environment.NewLine + StringLookup.GetString(95435) + Environment.NewLine +
            StringLookup.GetString(95411) + Environment.NewLine + StringLookup.GetString(95330);

        var sqlResult = new SelmeTroCountdownForm(EmbeddedDataReader.GetInt(586));
        sqlResult.SetMessage(s);
        sqlResult.Show(Doublet.MainWindow);
    }

    /// <summary>
    /// An empty name is returned unchanged. Other names are left as they are only if they start
    /// with a letter, '_' or '@' and contain only letters, digits, '_', '@', '$' or '#'. Anything
    /// else is bracketed, so "Order Date" becomes "[Order Date]" and "1col" becomes "[1col]".
    /// </summary>
    private string QuoteIdentifier(string name)
    {
        if (name == "") return name;

        var firstChar = name.First();
        var firstCondition = char.IsLetter(firstChar) || firstChar == '_' || firstChar == '@';
        var secondCondition = name.All(i => char.IsLetterOrDigit(i) || i == '_' || i == '@' || i == '$' || i == '#');
        if (firstCondition && secondCondition) return name;

        var s = '[' + name + ']';
        return s;
    }
}
