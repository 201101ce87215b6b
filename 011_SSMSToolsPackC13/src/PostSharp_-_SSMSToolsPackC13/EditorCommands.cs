/*
 * Handlers for commands in a SQL editor window. One closes the countdown popup forms. Another
 * expands a `*` typed just before the caret: it parses the whole buffer, finds the star and its
 * FROM clause and CTEs with three visitor passes, then passes the star and the collected FROM
 * items to `c`. The other two helpers format a numbered column list for a popup and bracket
 * identifiers. The popups are `CountdownForm` instances owned by `Explorer.e`.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class EditorCommands
{
    private bool CloseCountdownForms(VSConstants.VSStd2KCmdID cmdId, IVsTextView textView, IntPtr variantIn)
    {
        try
        {
            // The matching forms are copied into an array before any is closed, because closing a
            // form removes it from `OpenForms` while the loop would still be enumerating it.
            Form[] countdownForms = (from form in System.Windows.Forms.Application.OpenForms.Cast<Form>()
                                     where form is CountdownForm
                                     select form).ToArray<Form>();
            foreach (Form form in countdownForms)
                form.Close();
        }
        catch
        {
        }
        // Returns false whether or not any form was closed, and also when closing throws.
        return false;
    }

    private bool TryExpandStar(VSConstants.VSStd2KCmdID cmdId, IVsTextView textView, IntPtr variantIn)
    {
        if (EdPlusSettings.a().Enabled)
        {
            // `EnableExpandStar` is read as a trigger mode: 0 turns expansion off, 1 allows only
            // TAB, 2 allows only RETURN, and any other value allows every command that reaches
            // here.
            if (EdPlusSettings.a().EnableExpandStar != 0 && (EdPlusSettings.a().EnableExpandStar != 1 || cmdId == VSConstants.VSStd2KCmdID.TAB) && (EdPlusSettings.a().EnableExpandStar != 2 || cmdId == VSConstants.VSStd2KCmdID.RETURN))
            {
                int iLine;
                int iCol;
                textView.GetCaretPos(out iLine, out iCol);
                IVsTextLines buffer;
                textView.GetBuffer(out buffer);
                string pszText = null;
                // Reads the two characters before the caret; for `SELECT *` with the caret at
                // column 8 this gives " *", whose second character is the star.
                buffer.GetLineText(iLine, iCol - 2, iLine, iCol, out pszText);
                if (pszText == null)
                    return false;
                // At column 0 or 1 there are not two characters before the caret, so only the
                // single preceding character is read and it must be exactly `*`.
                if (iCol <= 1)
                {
                    buffer.GetLineText(iLine, iCol - 1, iLine, iCol, out pszText);
                    if (pszText != "*")
                        return false;
                }
                else if (pszText == "* " || pszText[1] != '*')
                    return false;
                int lineCount;
                buffer.GetLineCount(out lineCount);
                object oEditPoint1 = null;
                // The two edit points span the buffer from its start to the end of its last line,
                // so the parser sees the whole script and not just the current statement.
                buffer.CreateEditPoint(0, 0, out oEditPoint1);
                int lengthOfLine;
                buffer.GetLengthOfLine(lineCount - 1, out lengthOfLine);
                object oEditPoint2 = null;
                buffer.CreateEditPoint(lineCount - 1, lengthOfLine, out oEditPoint2);
                ParseError parseError;
                // The caret position is passed one-based, while the text view reports it
                // zero-based.
                TSqlStatement tsqlStatement = EditorSessionHooks.k(oEditPoint1 as EditPoint, oEditPoint2 as EditPoint, iLine + 1, iCol + 1, out parseError);
                // With no statement, a popup shows the parser's message, line and column, or a
                // generic notice when there is no error object, and the command is not handled.
                if (tsqlStatement == null)
                {
                    string text = "";
                    if (parseError == null)
                        text = "*** No query fragment returned by parser." + Environment.NewLine;
                    else
                        text = "*** Parser error: " + Environment.NewLine + "*** Message: " + parseError.Message + Environment.NewLine + "*** Line: " + parseError.Line.ToString() + Environment.NewLine + "*** Col: " + parseError.Column.ToString() + "  ***" + Environment.NewLine + Environment.NewLine;
                    CountdownForm errorForm = new CountdownForm(TableAccessor.IntAt(393));
                    errorForm.ShowError(text);
                    errorForm.Show(Explorer.e);
                    return false;
                }
                QueryTreeCacheVisitor queryVisitor = new QueryTreeCacheVisitor(iLine, iCol);
                tsqlStatement.Accept(queryVisitor);
                if (queryVisitor.GetStarExpression() == null || queryVisitor.GetStatement() == null)
                    return false;
                FromClauseVisitor fromVisitor = new FromClauseVisitor(iLine, iCol);
                FromClause fromClause = queryVisitor.GetFromClause();
                if (fromClause == null)
                    return false;
                fromClause.Accept(fromVisitor);
                // The CTE pass is given the FROM items collected just before, so it must run after
                // `fromClause.Accept`.
                WithCtesVisitor ctesVisitor = new WithCtesVisitor(fromVisitor.GetItems(), iLine, iCol);
                queryVisitor.GetStatement().Accept(ctesVisitor);
                return this.c(textView, buffer, queryVisitor.GetStarExpression(), fromVisitor.GetItems());
            }
        }
        return false;
    }

    /// <summary>
    /// Missing server or database parts fall back to the arguments, and a missing `dataType` prints
    /// as `&lt;Schema?&gt;`. For example, server "" and name "" with type "dbo" and source
    /// "Orders", given "S1" and "DB", give "1&gt; S1.DB.dbo.Orders".
    /// </summary>
    private void ShowColumnChoices(List<ColumnInfo> resultsSet, string strServer, string strDB)
    {
        if (resultsSet.Count == 0)
            return;
        string text = StringTable.fh(84864) + Environment.NewLine + Environment.NewLine;
        int index = 1;
        foreach (ColumnInfo column in resultsSet)
        {
            text += (index.ToString() + "> ");
            if (column.Server != "")
                text += column.Server + ".";
            else
                text = text + strServer + ".";
            if (column.name != "")
                text += column.name + ".";
            else
                text = text + strDB + ".";
            if (column.dataType != "")
                text += column.dataType + ".";
            else
                text += "<Schema?>.";
            if (column.source != "")
                text += column.source;
            text += Environment.NewLine;
            ++index;
        }
        string rtf = text + Environment.NewLine + StringTable.fh(84912) + Environment.NewLine + StringTable.fh(84952) + Environment.NewLine + StringTable.fh(84745);
        CountdownForm choicesForm = new CountdownForm(TableAccessor.IntAt(584));
        choicesForm.ShowMessage(rtf, Color.Black);
        choicesForm.Show(Explorer.e);
    }

    /// <summary>
    /// Returns the name bracketed unless it starts with a letter, `_` or `#` and every character is
    /// a letter, digit, `#`, `$`, `_` or `@`. So "_tmp1" is unchanged, while "1abc" and "Order
    /// Details" become "[1abc]" and "[Order Details]".
    /// </summary>
    private string QuoteIdentifier(string c)
    {
        if (c == "")
            return c;
        char ch = c.First<char>();
        bool validStart = char.IsLetter(ch) || ch == '_' || ch == '#';
        bool validChars = c.All<char>(d => char.IsLetterOrDigit(d) || d == '#' || d == '$' || d == '_' || d == '@');
        return !(validStart && validChars) ? "[" + c + "]" : c;
    }
}
