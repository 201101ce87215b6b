/*
 * Reformats T-SQL in the active editor through the EnvDTE automation model, using the
 * TextFormatSettings options to decide whether and how to run. FormatActiveWindow takes the
 * selection or the whole document and passes it to PfFormatSqlCode. It then writes the result back
 * inside one undo context, or reports the parse errors and leaves the text alone.
 * ReplaceTokenIfNeeded and NeighbourTokenType rewrite single ScriptDom tokens into fully qualified
 * keywords, and depend on EnsureTokenTypesInitialized having set the token-type fields first.
 * LoadKeywordIndex builds a first-letter keyword index and is handed to the dialog opened by
 * Execute, while GetStatements flattens a parsed statement tree.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.TextFormat;

/// <summary>Formats the SQL query in the active editor pane according to the rules defined in the Options.</summary>
/// <seealso cref="Quadruple" />
[System.Runtime.InteropServices.ComVisible (false)]
public partial class SqlKeywordFormatter : Quadruple
{
        /// <summary>
        /// Maps each TSqlTokenType member name to its numeric value. It is filled by
        /// EnsureTokenTypesInitialized and read there to set the token-type fields below.
        /// </summary>
        private Dictionary<string, int>? _allTokens;

        /// <summary>
        /// These token-type fields are set only by EnsureTokenTypesInitialized. Until it runs each
        /// holds default(TSqlTokenType), so the comparisons in ReplaceTokenIfNeeded need it called
        /// first.
        /// </summary>
        private TSqlTokenType _alterTokenType;

        private TSqlTokenType _createTokenType;

        private TSqlTokenType _deleteTokenType;

        private TSqlTokenType _forTokenType;

        private TSqlTokenType _innerTokenType;

        private TSqlTokenType _joinTokenType;

        private TSqlTokenType _leftTokenType;

        private TSqlTokenType _outerTokenType;

        private TSqlTokenType _selectTokenType;

        private TSqlTokenType _tableTokenType;

        /// <summary>
        /// Maps an upper-case first letter, plus the extra keys added at the end of
        /// LoadKeywordIndex, to the upper-cased active keywords starting with it. It is rebuilt
        /// from scratch on every LoadKeywordIndex call.
        /// </summary>
        private Dictionary<char, List<string>>? _tokenDictionary;

        static SqlKeywordFormatter ()
        {
                // Runs once, before the type is first used, so the settings object carries this
                // context entry before any member reads it.
                TextFormatSettings.Default ().Context["context"] = "Navigation";
        }

        private void EnsureTokenTypesInitialized ()
        {
                // Created fresh on every call, so calling again rebuilds the same map.
                _allTokens = new Dictionary<string, int> ();

                var types = Enum.GetValues (typeof (TSqlTokenType));
                for (var i = 0; i < types.Length; i++)
                {
                        var val  = (int) types.GetValue (i);
                        var name = Enum.GetName (typeof (TSqlTokenType), val);
                        _allTokens[name] = val;
                }

                // Each of these lookups throws KeyNotFoundException if that exact enum name is
                // missing from the map.
                _selectTokenType = (TSqlTokenType) _allTokens["Select"];
                _innerTokenType  = (TSqlTokenType) _allTokens["Inner"];
                _outerTokenType  = (TSqlTokenType) _allTokens["Outer"];
                _tableTokenType  = (TSqlTokenType) _allTokens["Table"];
                _alterTokenType  = (TSqlTokenType) _allTokens["Alter"];
                _createTokenType = (TSqlTokenType) _allTokens["Create"];
                _deleteTokenType = (TSqlTokenType) _allTokens["Delete"];
                _joinTokenType   = (TSqlTokenType) _allTokens["Join"];
                _leftTokenType   = (TSqlTokenType) _allTokens["Left"];
                _forTokenType    = (TSqlTokenType) _allTokens["For"];
        }

        public override ApplicationSettingsBase ApplicationSettings => TextFormatSettings.Default ();

        /// <summary>Execute</summary>
        private bool Execute ()
        {
                // LoadKeywordIndex is handed to the dialog as a delegate. The dialog is disposed
                // in the finally block whether it closes with OK, closes otherwise or throws.
                var dialog = new ActionDialog (LoadKeywordIndex);
                try
                {
                        if (dialog.ShowDialog () == DialogResult.OK)
                        {
                                var result = WindowColorizer.ShouldFormatText ();
                                // Runs only on OK and stores the ShouldFormatText result with its
                                // negation as the second argument, e.g. true is stored with false.
                                SettingsManager.QdpSettingsStore.StoreSettingsValue (result, result == false);
                        }
                }
                finally
                {
                        dialog?.Dispose ();
                }

                // Returns true in every case, including Cancel.
                return true;
        }

        /// <summary>Format the active window with the supplied settings.</summary>
        /// <returns>TRUE: Formatting was run (possibly unsuccessfully). FALSE: No formatting was run.</returns>
        private bool FormatActiveWindow ()
        {
                // Formatting runs only when it is enabled, at least one of the three format
                // options is on and a document is active; otherwise false signals that nothing
                // ran.
                if (!TextFormatSettings.Default ().Enabled ||
                    !(TextFormatSettings.Default ().FormatDatabaseObjects ||
                      TextFormatSettings.Default ().FormatKeywords ||
                      TextFormatSettings.Default ().AddSemicolonsToStatements) ||
                    SettingsManager.QdmpApplicationObject.ActiveDocument == null)
                {
                        return false;
                }

                // Get the current TextDocument object
                EnvDTE.TextDocument? txtDoc = Doublet.GetStringEditorDocument (SettingsManager.QdmpApplicationObject.ActiveWindow);

                // With no text document for the active window, nothing is formatted.
                if (txtDoc == null)
                {
                        return false;
                }

                int          originalLine = 0, originalOffset = 0;
                string       code = string.Empty;
                EditPoint?   beginPoint = null, endPoint                                           = null;
                IList<ParseError>? parseErrors = null;

                // If nothing is selected, format the entire window
                if (txtDoc.Selection.Text.Length == 0)
                {
                        beginPoint     = txtDoc.StartPoint.CreateEditPoint ();
                        endPoint       = txtDoc.EndPoint.CreateEditPoint ();
                }
                else
                {
                        // Anchor and active points come in reverse order when the user selected
                        // upward, which is why the line-distance check below uses Math.Abs.
                        beginPoint     = txtDoc.Selection.AnchorPoint.CreateEditPoint ();
                        endPoint       = txtDoc.Selection.ActivePoint.CreateEditPoint ();
                }

                // If they've selected a large amount of text, prompt them that it is going to take a while.
                if (TextFormatSettings.Default ().ShowLongDurationWarning &&
                    Math.Abs (endPoint.Line - beginPoint.Line) > 500)
                {
                        if (MessageBox.Show ("WARNING: You are writing a large amount of text." + Environment.NewLine
                                                                                               + "This may take a moment..." + Environment.NewLine
                                                                                               + "Are you sure you want to continue?",
                                             "Format Document?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                            DialogResult.Yes)
                        {
                                return false;
                        }
                }

                code           = beginPoint.GetText (endPoint);
                // Caret line and offset are taken from the active point before replacement and
                // restored after it.
                originalLine   = txtDoc.Selection.ActivePoint.Line;
                originalOffset = txtDoc.Selection.ActivePoint.LineCharOffset;

                var error = string.Empty;

                // code is overwritten with PfFormatSqlCode's result, while the editor text stays
                // untouched until ReplaceText below.
                code = PfFormatSqlCode (code, out parseErrors);

                // ReSharper disable once InvertIf
                if (parseErrors != null && parseErrors.Count > 0)
                {
                        error = parseErrors.Aggregate (error,
                                                       (current, thisParseError) => current + "Line " + thisParseError.Line + ", Col " + thisParseError.Column
                                                         + ".  " + thisParseError.Message + Environment.NewLine);

                        if (MessageBox.Show ("WARNING! Errors detected during format.  Would you like to see them?" + Environment.NewLine
                                                                                                                   + "Error List:" + Environment.NewLine + error,
                                             "Format Document?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                                // Yes only moves the caret to the first error. Either way false is
                                // returned and the editor text is left as it was.
                                txtDoc.Selection.MoveToLineAndOffset (parseErrors[0].Line, parseErrors[0].Column);
                        }

                        return false;
                }

                // Any undo context left open is closed first, so the one opened next holds just
                // this replacement and a single undo reverts the whole format.
                if (SettingsManager.QdmpApplicationObject.UndoContext.IsOpen)
                {
                        SettingsManager.QdmpApplicationObject.UndoContext.Close ();
                }

                SettingsManager.QdmpApplicationObject.UndoContext.Open ("Format Document", false);

                // Replaces the range between the two edit points with the new code, with the
                // editor's autoformat option applied.
                beginPoint.ReplaceText (endPoint, code, (int) vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);
                txtDoc.Selection.MoveToLineAndOffset (originalLine, originalOffset);

                if (SettingsManager.QdmpApplicationObject.UndoContext.IsOpen)
                {
                        SettingsManager.QdmpApplicationObject.UndoContext.Close ();
                }

                return true;
        }

        /// <summary>Gets a list of the statements.</summary>
        /// <param name="stat">The stat.</param>
        /// <param name="statements">The statements.</param>
        private void GetStatements (TSqlStatement stat, List<TSqlStatement> statements)
        {
                // A null statement adds nothing and, since props is then null, ends the recursion.
                if (stat != null)
                {
                        statements.Add (stat);
                }

                // Reflection over public instance properties finds child statements without
                // knowing each ScriptDom statement type. The parent is added before its children,
                // so the list comes out in pre-order.
                var props = stat?.GetType ()
                                .GetProperties (BindingFlags.Public | BindingFlags.Instance);
                if (props == null)
                {
                        return;
                }

                for (var i = 0; i < props.Length; i++)
                {
                        var pi = props[i];
                        // Only properties declared as TSqlStatement, a subclass of it, or
                        // StatementList are followed; all other property types are skipped.
                        if (pi.PropertyType != typeof (TSqlStatement) && !pi.PropertyType.IsSubclassOf (typeof (TSqlStatement))
                                                                      && pi.PropertyType != typeof (StatementList))
                        {
                                continue;
                        }

                        var val = pi.GetValue (stat, null);
                        if (val == null)
                        {
                                continue;
                        }

                        if (pi.PropertyType == typeof (StatementList))
                        {
                                // Each statement in the list is recursed into in list order, so
                                // each one is followed by its own children.
                                foreach (var child in ( val as StatementList )!.Statements)
                                {
                                        GetStatements (child, statements);
                                }
                        }
                        else
                        {
                                GetStatements (val as TSqlStatement, statements);
                        }
                }
        }

        /// <summary>
        /// Returns either the token at index or a new token with the same offset, line and column
        /// but rewritten text; the input list itself is not modified.
        /// </summary>
        private TSqlParserToken ReplaceTokenIfNeeded (IList<TSqlParserToken> tokens, int index)
        {
                var token = tokens[index];
                // With FullyQualifyKeywords off every token is returned unchanged.
                if (!TextFormatSettings.Default ().FullyQualifyKeywords)
                {
                        return token;
                }

                // A JOIN written without its join type is an inner join: INNER goes before it
                if (token.TokenType == _joinTokenType &&
                    !new[] { _innerTokenType, _outerTokenType, _leftTokenType, TSqlTokenType.Right, TSqlTokenType.Full, TSqlTokenType.Cross }.Contains (NeighbourTokenType (tokens, index, -1)))
                {
                        // Keeps the original casing of JOIN, e.g. "join" becomes "Inner join".
                        // "INNER JOIN" and "LEFT OUTER JOIN" are left alone because the token
                        // before JOIN is already a join type.
                        return new TSqlParserToken (_joinTokenType, token.Offset, "Inner " + token.Text, token.Line, token.Column);
                }

                // LEFT JOIN is a left outer join: OUTER goes after LEFT (not after the function LEFT)
                if (token.TokenType == _leftTokenType && NeighbourTokenType (tokens, index, 1) == _joinTokenType)
                {
                        // For example, "LEFT JOIN" becomes "LEFT Outer" followed by the unchanged
                        // JOIN. In "LEFT OUTER JOIN" the token after LEFT is OUTER, so nothing
                        // changes.
                        return new TSqlParserToken (_leftTokenType, token.Offset, token.Text + " Outer", token.Line, token.Column);
                }

                if (token.TokenType == _forTokenType)
                {
                        // Both type and text change here, so the returned token reads as a TABLE
                        // token rather than FOR.
                        return new TSqlParserToken (_tableTokenType, token.Offset, "Table", token.Line, token.Column);
                }

                return token;
        }

        /// <summary>The type of the nearest token before (step -1) or after (step 1) the index that is no white space, comment or join hint.</summary>
        private static TSqlTokenType NeighbourTokenType (IList<TSqlParserToken> tokens, int index, int step)
        {
                // step must be 1 or -1, and the loop stops at either end of the list.
                for (var i = index + step; i >= 0 && i < tokens.Count; i += step)
                {
                        var type = tokens[i].TokenType;
                        // Join hints are matched by text, case-insensitively, so in "LEFT HASH
                        // JOIN" the next token after LEFT is JOIN. A token with null text is not
                        // treated as a hint.
                        if (type != TSqlTokenType.WhiteSpace && type != TSqlTokenType.SingleLineComment && type != TSqlTokenType.MultilineComment &&
                            !new[] { "HASH", "LOOP", "MERGE", "REMOTE" }.Contains (tokens[i].Text?.ToUpperInvariant ()))
                        {
                                return type;
                        }
                }

                // EndOfFile means no significant token was found, e.g. JOIN as the first token. It
                // matches none of the join types, so such a JOIN still gets Inner.
                return TSqlTokenType.EndOfFile;
        }

        /// <summary>Initializes the token dictionary.</summary>
        internal void LoadKeywordIndex ()
        {
                _tokenDictionary = new Dictionary<char, List<string>> (TextFormatSettings.Default ().ActiveKeyWords.Count);
                foreach (var word in TextFormatSettings.Default ().ActiveKeyWords)
                {
                        // Each active keyword must be non-empty, since its first character is
                        // read. A duplicate keyword is added to the list again.
                        var key = char.ToUpper (word[0]);
                        if (!_tokenDictionary.ContainsKey (key))
                        {
                                _tokenDictionary.Add (key, new List<string> ());
                        }

                        _tokenDictionary[key].Add (word.ToUpper ());
                }

                // Makes each of the 21 keys 'E' through 'Y' present, with an empty list when no
                // keyword starts with that letter.
                for (var i = (int) 'E'; i <= (int) 'Y'; i++)
                {
                        var key = (char) i;
                        if (!_tokenDictionary.ContainsKey (key))
                        {
                                _tokenDictionary.Add (key, new List<string> ());
                        }
                }

                // 'v' is lower case and separate from the upper-case 'V' key filled above; every
                // key made from a keyword is upper case.
                if (!_tokenDictionary.ContainsKey ('v'))
                {
                        _tokenDictionary.Add ('v', new List<string> ());
                }
        }
}
