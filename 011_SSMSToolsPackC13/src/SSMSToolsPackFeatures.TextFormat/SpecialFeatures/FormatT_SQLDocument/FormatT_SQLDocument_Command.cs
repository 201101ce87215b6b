/*
 * Formats the T-SQL in the active editor document, or in its selection, and writes the result back
 * as one undoable edit. Run checks the settings, reads the text and passes it through FormatSql.
 * If the returned error list is non-empty, it lists each error and stops, so only text without
 * errors replaces the original. InitializeTokenConstants looks up the token-type fields by enum
 * name, and it must run before FullyQualifyKeyword compares tokens against them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.TextFormat;

[ComVisible(false)]
public partial class SqlTextFormatter : CaptureBase
{
    /// <summary>
    /// Maps each TSqlTokenType member name to its numeric value; InitializeTokenConstants fills it.
    /// </summary>
    private Dictionary<string, int> mTSqlTokenTypeTokens;
    private TSqlTokenType M_Unknown;
    private TSqlTokenType M_StringIdentifier;
    private TSqlTokenType M_Asterisk;
    private TSqlTokenType M_As;
    private TSqlTokenType M_Update;
    private TSqlTokenType M_UpdateTrue;
    private TSqlTokenType M_Modify;
    private TSqlTokenType M_ModifyTrue;
    private TSqlTokenType M_Delete;
    private TSqlTokenType M_DeleteTrue;
    /// <summary>
    /// Keyword lists keyed by uppercased first letter; BuildKeywordIndex replaces the whole
    /// dictionary.
    /// </summary>
    private Dictionary<char, List<string>> keyWordsWithRedundantAlias;

    /// <summary>
    /// Runs once for the type, before first use, and stores the localized authentication prompt in
    /// the shared settings context.
    /// </summary>
    static SqlTextFormatter()
    {
        TextFormatSettings.Default().Context[PromptForAuthentication.PromptAuthenticationMessageContextKey] =
            PromptForAuthentication.PromptTextLocalizationMessage;
    }

    private void InitializeTokenConstants()
    {
        Array aValues = Enum.GetValues(typeof(TSqlTokenType));

        foreach (int tokenType in aValues)
        {
            var name = Enum.GetName(typeof(TSqlTokenType), tokenType);
            mTSqlTokenTypeTokens[name] = tokenType;
        }

        // Each lookup throws KeyNotFoundException if no enum member has that name, so these
        // strings must match TSqlTokenType names exactly.
        M_Unknown = (TSqlTokenType) mTSqlTokenTypeTokens["None"];
        M_StringIdentifier = (TSqlTokenType) mTSqlTokenTypeTokens["UnicodeStringLiteral"];
        M_Asterisk = (TSqlTokenType) mTSqlTokenTypeTokens["Star"];
        M_As = (TSqlTokenType) mTSqlTokenTypeTokens["As"];
        M_Update = (TSqlTokenType) mTSqlTokenTypeTokens["Update"];
        M_UpdateTrue = (TSqlTokenType) mTSqlTokenTypeTokens["Update"];
        // MODIFY is matched as an Identifier token here, which is why FullyQualifyKeyword also
        // checks its text.
        M_Modify = (TSqlTokenType) mTSqlTokenTypeTokens["Identifier"];
        M_ModifyTrue = (TSqlTokenType) mTSqlTokenTypeTokens["Identifier"];
        M_Delete = (TSqlTokenType) mTSqlTokenTypeTokens["Delete"];
        M_DeleteTrue = (TSqlTokenType) mTSqlTokenTypeTokens["Delete"];
    }

    public override ApplicationSettingsBase Settings
    {
        get => TextFormatSettings.Default();
    }

    private bool Execute()
    {
        // The dialog receives BuildKeywordIndex as a callback; the method returns true whether or
        // not the dialog is accepted.
        using (var p = new GridPanel(BuildKeywordIndex))
        {
            if (p.ShowDialog() == DialogResult.OK)
            {
                bool formattingEnabled = WindowHelper.IsFormattingEnabled();
                // The flag and its inverse are passed together, so the two options are always set
                // opposite to each other.
                Host.Options.SetFormatting(formattingEnabled, !formattingEnabled);
            }
        }

        return true;
    }

    private bool Run()
    {
        // Nothing happens when the feature is off, when none of the three formatting options is
        // on, or when no document is active.
        if (!TextFormatSettings.Default().Enabled ||
            (!TextFormatSettings.Default().FormatDatabaseObjects && !TextFormatSettings.Default().FormatKeywords &&
             !TextFormatSettings.Default().AddSemicolonsToStatements)
            || Host.DTE2.ActiveDocument == null)
            return false;
        TextDocument aDocument = Explorer.First(Host.DTE2.ActiveWindow);

        if (aDocument == null)
            return false;

        string sourceCode = "";

        EditPoint pTopPoint;
        EditPoint pBottomPoint;
        int savedLine = 0;
        int savedOffset = 0;
        IList<ParseError> tSqlParseErrors;

        // Make sure there is some active text to format
        if (aDocument.Selection.Text.Length == 0)
        {
            // Select the whole file for parsing, the file was not highlighted by the user
            pTopPoint = aDocument.StartPoint.CreateEditPoint();
            pBottomPoint = aDocument.EndPoint.CreateEditPoint();
        }
        else
        {
            pTopPoint = aDocument.Selection.AnchorPoint.CreateEditPoint();
            pBottomPoint = aDocument.Selection.ActivePoint.CreateEditPoint();
        }

        // Get the ammount of lines selected, we will warn the user if the estimated execution of the formatter will take a long time
        if (TextFormatSettings.Default().ShowLongDurationWarning &&
            Math.Abs(pBottomPoint.Line - pTopPoint.Line) > 250)
        {
            if (MessageBox.Show(@"Processing " + Environment.NewLine + @"It seems the code you want to format is quite long." + Environment.NewLine + @"Do you want to continue the formatting?", @"Formatting", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;
        }

        sourceCode = pTopPoint.GetText(pBottomPoint);

        // Save the Cursor selected point
        savedLine = aDocument.Selection.ActivePoint.Line;
        // The caret's line and column are saved before the replacement, so it can be put back at
        // the same numeric position afterwards.
        savedOffset = aDocument.Selection.ActivePoint.LineCharOffset;

        // Validate SQL and format SQL if valid: trap errors during parsing of TSQL, we will not format unstable TSQL
        tSqlParseErrors = null;
        sourceCode = FormatSql(sourceCode, out tSqlParseErrors);

        if (tSqlParseErrors.Count > 0)
        {
            // Oops invalid TSQL, inform the user

            String sMessages = "";
            foreach (var item in tSqlParseErrors)
                sMessages = sMessages + @"Line: " + item.Line + @"  Column: " + item.Column + @"  Message: " + item.Message + Environment.NewLine;

            // Yes moves the caret to the first error only; either way formatting stops.
            if (MessageBox.Show(@"The code you want to format is not valid." + Environment.NewLine + sMessages + Environment.NewLine + @"Do you want to highlight the first error?", @"Formatting", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                aDocument.Selection.MoveToLineAndOffset(tSqlParseErrors[0].Line, tSqlParseErrors[0].Column, false);

            // Invalid TSQL so don't continue to format
            return false;
        }

        // Any open undo context is closed first, and a new one named Format SQL is opened, so the
        // replacement and the caret move can be undone as one step.
        if (Host.DTE2.UndoContext.IsOpen)
            Host.DTE2.UndoContext.Close();
        Host.DTE2.UndoContext.Open(@"Format SQL", false);

        // Replace the code with the formatted block
        pTopPoint.ReplaceText(pBottomPoint, sourceCode, (int) vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);

        // Restore Cursor position...
        aDocument.Selection.MoveToLineAndOffset(savedLine, savedOffset, false);

        if (Host.DTE2.UndoContext.IsOpen)
            Host.DTE2.UndoContext.Close();

        return true;
    }

    /// <summary>
    /// Adds a statement and then every statement nested under it, parent before children. It
    /// follows only properties typed TSqlStatement, a subclass of it, or exactly StatementList. For
    /// example, an IfStatement adds itself and then its ThenStatement and ElseStatement.
    /// </summary>
    private void GetAllStatements(TSqlStatement pStatement, List<TSqlStatement> pStatements)
    {
        if (pStatement == null)
            return;

        pStatements.Add(pStatement);

        var oProperties = pStatement.GetType().GetProperties();
        foreach (var oProp in oProperties)
        {
            if (oProp.PropertyType != typeof(TSqlStatement)
                && !oProp.PropertyType.IsSubclassOf(typeof(TSqlStatement))
                && oProp.PropertyType != typeof(StatementList)
            )
                continue;

            var value = oProp.GetValue(pStatement, null);
            if (value != null)
            {
                if (oProp.PropertyType == typeof(StatementList))
                    foreach (var item in (value as StatementList).Statements)
                        // Recursive
                        GetAllStatements(item, pStatements);
                else
                    GetAllStatements(value as TSqlStatement, pStatements);
            }
        }
    }

    /// <summary>
    /// Rewrites UPDATE, DELETE and MODIFY tokens with uppercase text and the paired token type,
    /// keeping the offset, line and column. Other tokens come back unchanged, and so does every
    /// token when FullyQualifyKeywords is off.
    /// </summary>
    private TSqlParserToken FullyQualifyKeyword(TSqlParserToken pToken)
    {
        if (!TextFormatSettings.Default().FullyQualifyKeywords)
            return pToken;

        // fully qualify MODIFY, UPDATE & DELETE
        if (pToken.TokenType == M_Update)
            return new TSqlParserToken(M_UpdateTrue, pToken.Offset, "UPDATE", pToken.Line, pToken.Column);
        // The case-insensitive text check matches only identifiers spelled MODIFY, so "modify"
        // becomes "MODIFY".
        if (pToken.TokenType == M_Modify && string.Equals(pToken.Text, "MODIFY", StringComparison.OrdinalIgnoreCase))
            return new TSqlParserToken(M_ModifyTrue, pToken.Offset, "MODIFY", pToken.Line, pToken.Column);
        if (pToken.TokenType == M_Delete)
            return new TSqlParserToken(M_DeleteTrue, pToken.Offset, "DELETE", pToken.Line, pToken.Column);

        return pToken;
    }
}
