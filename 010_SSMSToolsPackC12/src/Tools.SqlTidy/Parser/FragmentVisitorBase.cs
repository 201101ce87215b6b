#pragma warning disable 1591
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// Base class to handle many of the common needs of our visitor methods.
/// </summary>
internal class FragmentVisitorBase : TSqlFragmentVisitor
{
    private long m_currentIndex;
    protected int FirstIndex;
    protected int LastIndex;

    public FragmentVisitorBase (int currentLine, int currentColumn)
    {
        FirstIndex = currentLine;
        LastIndex = currentColumn;
        m_currentIndex = (((long)(currentLine + 1) * 9999) + (currentColumn + 1));
    }


    // Determine if the anchor position lies within the visited fragment
    protected bool StartsWithinAnchor (TSqlFragment fragment)
    {
        // Positions fold to line*9999+column, which keeps their order only while columns stay
        // below 9999.
        var currentIndex = (long)fragment.StartLine * 9999
                            + fragment.StartColumn;

        var lastToken = fragment.ScriptTokenStream[fragment.LastTokenIndex];
        // The end adds the last token's text length, so it points just past that token.
        var lastColumnIndex = (long)lastToken.Line * 9999
                              + lastToken.Column + lastToken.Text.Length;

        return currentIndex <= m_currentIndex
               && m_currentIndex <= lastColumnIndex;
    }

    // Determine if the first fragment encloses the tokens of the second one
    protected bool IsOrderedBefore(TSqlFragment institute, TSqlFragment node)
    {
        if (node == null || institute == null)
        {
            return false;
        }

        // Containment is inclusive, so a fragment encloses itself.
        if (institute.FirstTokenIndex <= node.FirstTokenIndex && node.LastTokenIndex <= institute.LastTokenIndex)
        {
            return true;
        }

        return false;
    }

    protected string WrapInQuotes (string input, QuoteType quoteType)
    {
        switch (quoteType) {
        case QuoteType.SquareBracket:
            input = "[" + input + "]";
            break;
        case QuoteType.DoubleQuote:
            input = "\"" + input + "\"";
            break;
        case QuoteType.NotQuoted:
            break;
        }

        return input;
    }
}
#pragma warning restore 1591
