/*
 * Tests whether a line and column fall inside parsed SQL fragments by flattening each position to
 * one long: the line times an embedded multiplier, plus the column. Also checks token-range
 * nesting and wraps names in quotes.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal class PositionVisitor : TSqlFragmentVisitor
{
	private long _position;
	protected int StartLine;
	protected int StartColumn;

	public PositionVisitor(int line, int column)
	{
		// The input is zero-based while fragments are 1-based, so both values get +1 before
		// flattening.
		_position = (long)(line + 1) * (long)EmbeddedDataReader.GetInt(388) + (column + 1);
		StartLine = line;
		StartColumn = column;
	}

	protected bool ContainsPosition(TSqlFragment fragment)
	{
		long start = (long)fragment.StartLine * (long)EmbeddedDataReader.GetInt(388) + fragment.StartColumn;
		TSqlParserToken lastToken = fragment.ScriptTokenStream[fragment.LastTokenIndex];
		// The end adds the last token's full length, so a position just past that token still
		// counts as inside.
		long end = (long)lastToken.Line * (long)EmbeddedDataReader.GetInt(388) + lastToken.Column + lastToken.Text.Length;

		if (start <= _position)
			return _position <= end;

		return false;
	}

	protected bool Encloses(TSqlFragment outer, TSqlFragment inner)
	{
		if (inner == null || outer == null)
			return false;

		if (outer.FirstTokenIndex <= inner.FirstTokenIndex)
			return inner.LastTokenIndex <= outer.LastTokenIndex;

		return false;
	}

	protected string WrapWithQuotes(string name, QuoteType quoteType)
	{
		if (quoteType == QuoteType.SquareBracket)
			name = string.Concat(StringLookup.fh(33642), name, StringLookup.fh(33644));
		else if ((int)quoteType == EmbeddedDataReader.GetInt(4))
			name = string.Concat(StringLookup.fh(33646), name, StringLookup.fh(33646));

		return name;
	}
}
