using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.TextFormat;

/// <summary>
/// The other half of <see cref="SqlKeywordFormatter"/>: the formatter core. The code is parsed (on errors it is
/// handed back unchanged with the errors); then keywords of the active list (or every T-SQL keyword when the
/// list is empty) are cased (upper, or lower when SetToUpper is off), database object names are bracketed when
/// QuoteDbObjects is on, keywords are qualified (ReplaceTokenIfNeeded), and statements get a closing semicolon.
/// </summary>
public partial class SqlKeywordFormatter
{
        private string PfFormatSqlCode (string code, out IList<ParseError> errors)
        {
                var fragment = new TSql160Parser (true).Parse (new StringReader (code), out errors);
                if (errors.Count > 0)
                {
                        return code;
                }

                if (_allTokens == null)
                {
                        EnsureTokenTypesInitialized ();
                }

                if (_tokenDictionary == null)
                {
                        LoadKeywordIndex ();
                }

                var settings = TextFormatSettings.Default ();
                var statementEnds = new HashSet<int> ();
                if (settings.AddSemicolonsToStatements && fragment is TSqlScript script)
                {
                        var statements = new List<TSqlStatement> ();
                        foreach (var batch in script.Batches)
                        {
                                foreach (var statement in batch.Statements)
                                {
                                        GetStatements (statement, statements);
                                }
                        }

                        foreach (var statement in statements)
                        {
                                if (fragment.ScriptTokenStream[statement.LastTokenIndex].TokenType != TSqlTokenType.Semicolon)
                                {
                                        statementEnds.Add (statement.LastTokenIndex);
                                }
                        }
                }

                var objectNames = new HashSet<int> ();
                if (settings.FormatDatabaseObjects && settings.QuoteDbObjects)
                {
                        var collector = new SchemaObjectTokens ();
                        fragment.Accept (collector);
                        objectNames = collector.Tokens;
                }

                var text = new StringBuilder (code.Length + statementEnds.Count);
                for (var i = 0; i < fragment.ScriptTokenStream.Count; i++)
                {
                        var token = ReplaceTokenIfNeeded (fragment.ScriptTokenStream, i);
                        var tokenText = token.Text;
                        if (settings.FormatKeywords && IsKeyword (fragment.ScriptTokenStream[i]))
                        {
                                tokenText = settings.SetToUpper ? tokenText.ToUpperInvariant () : tokenText.ToLowerInvariant ();
                        }
                        else if (objectNames.Contains (i) && token.TokenType == TSqlTokenType.Identifier)
                        {
                                tokenText = "[" + tokenText.Replace ("]", "]]") + "]";
                        }

                        text.Append (tokenText);
                        if (statementEnds.Contains (i))
                        {
                                text.Append (';');
                        }
                }

                return text.ToString ();
        }

        private bool IsKeyword (TSqlParserToken token)
        {
                if (!token.IsKeyword () || string.IsNullOrEmpty (token.Text))
                {
                        return false;
                }

                var words = _tokenDictionary.TryGetValue (char.ToUpper (token.Text[0]), out var list) ? list : null;
                return TextFormatSettings.Default ().ActiveKeyWords.Count == 0 || (words != null && words.Contains (token.Text.ToUpperInvariant ()));
        }

        /// <summary>The token indexes of the parts of schema object names.</summary>
        private sealed class SchemaObjectTokens : TSqlFragmentVisitor
        {
                public HashSet<int> Tokens { get; } = new HashSet<int> ();

                public override void Visit (SchemaObjectName node)
                {
                        foreach (var identifier in node.Identifiers.Where (id => id.QuoteType == QuoteType.NotQuoted))
                        {
                                Tokens.Add (identifier.FirstTokenIndex);
                        }
                }
        }
}
