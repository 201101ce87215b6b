using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.TextFormat;

/// <summary>
/// The SQL formatter's start (its token types, keywords and commands) and the formatting of a text: parsed with the
/// T-SQL parser; keywords (and the approved keywords) in upper case, the qualified forms where the options ask, and
/// a semicolon after each statement that has none. A text that does not parse comes back unchanged with its errors.
/// </summary>
public partial class SqlFormatCommand
{
    protected internal override void Start()
    {
        tokenCache = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        // APPLY is no reserved word of the T-SQL parser: it comes as an identifier.
        tokenCache["APPLY"] = (int)TSqlTokenType.Identifier;
        InitializeTSQLTokenTypeValues();
        PreInitializePopupForm();
        AddFeatureMenuItem();
        AddFeatureMenuItemToMainMenu();
    }

    internal string ProcessText(string text, out IList<ParseError> errors)
    {
        TSqlFragment script = new TSql120Parser(true).Parse(new StringReader(text), out errors);
        if (errors.Count > 0)
        {
            return text;
        }
        HashSet<int> statementEnds = new HashSet<int>();
        if (TextFormatSettings.GetSettings().AddSemicolonsToStatements)
        {
            foreach (TSqlBatch batch in ((TSqlScript)script).Batches)
            {
                List<TSqlStatement> statements = new List<TSqlStatement>();
                foreach (TSqlStatement statement in batch.Statements)
                {
                    AddAllStatements(statement, statements);
                }
                foreach (TSqlStatement statement in statements)
                {
                    statementEnds.Add(statement.LastTokenIndex);
                }
            }
        }
        StringBuilder result = new StringBuilder(text.Length);
        IList<TSqlParserToken> tokens = script.ScriptTokenStream;
        for (int i = 0; i < tokens.Count; i++)
        {
            TSqlParserToken token = GetNewToken(tokens[i]);
            if (token.TokenType == TSqlTokenType.EndOfFile)
            {
                continue;
            }
            result.Append(TextFormatSettings.GetSettings().FormatKeywords && IsKeyword(token) ? token.Text.ToUpperInvariant() : token.Text);
            if (statementEnds.Contains(i) && token.TokenType != TSqlTokenType.Semicolon &&
                !(i + 1 < tokens.Count && tokens[i + 1].TokenType == TSqlTokenType.Semicolon))
            {
                result.Append(';');
            }
        }
        return result.ToString();
    }

    private bool IsKeyword(TSqlParserToken token)
    {
        if (token.TokenType == TSqlTokenType.Identifier)
        {
            List<string> approved;
            return token.Text.Length > 0 && ApprovedKeywords != null &&
                   ApprovedKeywords.TryGetValue(char.ToUpper(token.Text[0]), out approved) &&
                   approved.Contains(token.Text, StringComparer.OrdinalIgnoreCase);
        }
        string name = Enum.GetName(typeof(TSqlTokenType), token.TokenType);
        return name != null && string.Equals(name, token.Text, StringComparison.OrdinalIgnoreCase);
    }
}
