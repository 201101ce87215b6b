/*
 * Rebuilds a parsed T-SQL fragment's source text by joining the text of its tokens in the shared
 * script token stream, with null giving an empty string.
 */
#pragma warning disable 1591
using Microsoft.SqlServer.TransactSql.ScriptDom;
using System;
using System.Linq;

public class FragmentHost
{
    public static string GetFragmentText(TSqlFragment current)
    {
        if (current == null) {
            return "";
        }

        // The count is inclusive of both ends, so tokens 3 through 5 give 5 - 3 + 1 = 3 tokens.
        var currentLines = current.ScriptTokenStream
            .Skip(current.FirstTokenIndex)
            .Take(current.LastTokenIndex - current.FirstTokenIndex + 1)
            .Select(c => c.Text)
            .ToList();

        return String.Join("", currentLines);
    }

    public FragmentHost()
    {
    }
}
#pragma warning restore 1591
