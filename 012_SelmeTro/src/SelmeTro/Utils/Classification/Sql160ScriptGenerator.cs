/*
 * Holds what parsing a T-SQL script produced: the parsed fragment, a parse error and a list of
 * derived table entries, each reached through get and set methods.
 */
using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;


internal sealed class ScriptParseResult
{
    private TSqlFragment fragment;

    private ParseError parseError;

    private List<SelmeTroDerivedTableInfo> items;

    public ScriptParseResult()
    {
        // GetItems returns this list itself, so entries a caller adds stay in this result.
        items = new List<SelmeTroDerivedTableInfo>();
    }

    public TSqlFragment GetFragment()
    {
        return fragment;
    }

    public void SetFragment(TSqlFragment value)
    {
        fragment = value;
    }

    public ParseError GetParseError()
    {
        return parseError;
    }

    public void SetParseError(ParseError value)
    {
        parseError = value;
    }

    public List<SelmeTroDerivedTableInfo> GetItems()
    {
        return items;
    }

    private void SetItems(List<SelmeTroDerivedTableInfo> value)
    {
        items = value;
    }
}
