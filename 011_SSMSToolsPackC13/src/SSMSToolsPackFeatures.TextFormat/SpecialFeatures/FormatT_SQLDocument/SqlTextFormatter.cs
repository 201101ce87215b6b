using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.TextFormat;

/// <summary>
/// The rest of SqlTextFormatter: at start its token constants and keyword index; a script is formatted token by token
/// (keywords upper case, UPDATE/MODIFY/DELETE spelled out when asked, a semicolon after each statement when asked); a
/// script that does not parse is returned as it is, with the parse errors.
/// </summary>
public partial class SqlTextFormatter
{
    public override void Start()
    {
        mTSqlTokenTypeTokens = new Dictionary<string, int>();
        InitializeTokenConstants();
        BuildKeywordIndex();
    }

    private string FormatSql(string sourceCode, out IList<ParseError> errors)
    {
        TSqlParser parser = new TSql130Parser(true);
        TSqlFragment fragment = parser.Parse(new StringReader(sourceCode), out errors);
        if (errors.Count > 0)
        {
            return sourceCode;
        }
        HashSet<int> statementEnds = new HashSet<int>();
        if (TextFormatSettings.Default().AddSemicolonsToStatements && fragment is TSqlScript script)
        {
            List<TSqlStatement> statements = new List<TSqlStatement>();
            foreach (TSqlStatement statement in script.Batches.SelectMany(b => b.Statements))
            {
                statements.Add(statement);
            }
            foreach (TSqlStatement statement in statements.Where(s => !(s is BeginEndBlockStatement)))
            {
                if (fragment.ScriptTokenStream[statement.LastTokenIndex].TokenType != TSqlTokenType.Semicolon)
                {
                    statementEnds.Add(statement.LastTokenIndex);
                }
            }
        }
        StringBuilder formatted = new StringBuilder(sourceCode.Length + statementEnds.Count);
        for (int index = 0; index < fragment.ScriptTokenStream.Count; index++)
        {
            TSqlParserToken token = FullyQualifyKeyword(fragment.ScriptTokenStream[index]);
            bool keyword = token.IsKeyword() && token.TokenType != TSqlTokenType.Identifier;
            formatted.Append(keyword && TextFormatSettings.Default().FormatKeywords ? token.Text.ToUpperInvariant() : token.Text);
            if (statementEnds.Contains(index))
            {
                formatted.Append(';');
            }
        }
        return formatted.ToString();
    }
}
