using Microsoft.SqlServer.TransactSql.ScriptDom;
using System.Windows.Forms;

class SpanVisitor : TSqlFragmentVisitor
{
    public SpanVisitor(int line, int column)
    {
        unchecked
        {
            location = ((long)line + 1) * 0x1000000 + column + 1;
        }
        startLine = line;
        startColumn = column;
    }

    /// <summary>
    /// Returns true if the supplied fragment contains the location in the current search
    /// </summary>
    protected bool IsWithinSpan(TSqlFragment fragment)
    {
        long fragmentStart;
        long fragmentEnd;
        unchecked
        {
            fragmentStart = (long)fragment.StartLine*0x1000000 + fragment.StartColumn;
            var lastToken = fragment.ScriptTokenStream[fragment.LastTokenIndex];
            // Adding the text length puts the end just past the last character, so a position
            // right after the fragment still counts as inside.
            fragmentEnd = (long)lastToken.Line*0x1000000 + lastToken.Column + lastToken.Text.Length;
        }

        return fragmentStart <= location && location <= fragmentEnd;
    }

    /// <summary>
    /// Returns true if frag1 contains frag2
    /// </summary>
    protected bool Encloses(TSqlFragment frag1, TSqlFragment frag2)
    {
        if (frag2 == null || frag1== null)
            return false;

        // Compares token indices, so both fragments must share one token stream. Equal ranges
        // count as enclosing.
        return frag1.FirstTokenIndex <= frag2.FirstTokenIndex
            && frag2.LastTokenIndex <= frag1.LastTokenIndex;
    }

    /// <summary>
    /// Wraps the supplied text in the specified quotes.
    /// </summary>
    protected string WrapInQuotes(string text, QuoteType quoteType)
    {
        if (quoteType == QuoteType.SquareBracket)
        {
            text = "[" + text + "]";
        }
        else if (quoteType == QuoteType.DoubleQuote)
        {
            text = "\"" + text + "\"";
        }

        return text;
    }

    /// <summary>
    /// Line and column of the search location combined into one ordered value.
    /// </summary>
    private long location;

    /// <summary>
    /// Line of the search location.
    /// </summary>
    protected int startLine;

    /// <summary>
    /// Column of the search location.
    /// </summary>
    protected int startColumn;
}
