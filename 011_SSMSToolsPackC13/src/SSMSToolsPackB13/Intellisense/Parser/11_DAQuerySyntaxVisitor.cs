/*
 * Collects the alias and output column names of a derived table into a single ColumnInfo, so that
 * they can later be offered as column sources. The constructor passes the derived query's absolute
 * start line and column to the SpanVisitor base and records the QueryDerivedTable. The first
 * QuerySpecification reached fills the entry. For a BinaryQueryExpression such as a UNION, that is
 * the left-hand query. The two flags then make every later QuerySpecification return at once, so
 * the visitor adds at most one entry to the list returned by GetSources.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Linq;

internal sealed class QuerySpecificationVisitor : SpanVisitor
{
	[Log(AttributeExclude = true)] private QueryDerivedTable _QueryDerivedTable;
	[Log(AttributeExclude = true)] private bool _seenFirstQuerySpecification;
	[Log(AttributeExclude = true)] private bool _seenSelectElement;
	[Log(AttributeExclude = true)] private List<ColumnInfo> _derivedAliasResults;

	[Log]
	public List<ColumnInfo> GetSources()
	{
		return _derivedAliasResults;
	} //GetSources

	[Log]
	private void SetSources(List<ColumnInfo> value)
	{
		_derivedAliasResults = value;
	} //SetSources

	[Log]
	public QuerySpecificationVisitor(QueryDerivedTable queryDerivedTable, int absoluteDerivedQueryBeginLine,
		int absoluteDerivedQueryBeginColumn)
		: base(absoluteDerivedQueryBeginLine, absoluteDerivedQueryBeginColumn)
	{
		SetSources(new List<ColumnInfo>());
		_QueryDerivedTable = queryDerivedTable;
		_seenSelectElement = false;
	} //QuerySpecificationVisitor

	[Log(AttributeExclude = false)]
	public override void Visit(BinaryQueryExpression node)
	{
		// Visiting the left query first and then setting the flag means base.Visit's walk into
		// both operands adds nothing further.
		if (node.FirstQueryExpression is QuerySpecification)
		{
			Visit(node.FirstQueryExpression as QuerySpecification);
			_seenFirstQuerySpecification = true;
		} //if

		base.Visit(node);
	} //Visit

	[Log(AttributeExclude = false)]
	public override void Visit(QuerySpecification node)
	{
		if (_seenFirstQuerySpecification || _seenSelectElement)
			return;
		// This overrides the constructor's default of true.
		var derivedAlias = new ColumnInfo {isDerived = false};

		// Without an alias both prefixes stay empty. Alias t gives alias "t." and a quoted form
		// that also ends with a dot.
		if (_QueryDerivedTable.Alias == null)
		{
			derivedAlias.quotedAlias = "";
			derivedAlias.alias = "";
		} //if
		else
		{
			derivedAlias.quotedAlias = WrapInQuotes(_QueryDerivedTable.Alias.Value, _QueryDerivedTable.Alias.QuoteType) + ".";
			derivedAlias.alias = _QueryDerivedTable.Alias.Value + ".";
		} //else

		// Names from an explicit column list, as in AS t(a, b), come first. Names from the select
		// list are appended after them.
		derivedAlias.columns = _QueryDerivedTable.Columns.Select(GetValue).ToList();
		GetSources().Add(derivedAlias);

		foreach (var selectElement in node.SelectElements)
		{
			if (selectElement is SelectScalarExpression)
			{
				var expr = selectElement as SelectScalarExpression;
				if (expr.ColumnName != null)
				{
					if (expr.ColumnName.Identifier != null)
					{
						var ident = expr.ColumnName.Identifier;
						derivedAlias.columns.Add(WrapInQuotes(ident.Value, ident.QuoteType));
					}
					else if (expr.ColumnName.ValueExpression is StringLiteral)
					{
						var ident = FragmentTextHelper.GetFragmentText(expr.ColumnName);
						// A string-literal column name is stored bracketed as a column name.
						derivedAlias.columns.Add(WrapInQuotes(expr.ColumnName.Value, QuoteType.SquareBracket));
						if (ident.Last() != '[' || ident.First() != '[')
						{
							derivedAlias.columns.Add(ident);
						}
						else
						{
							continue;
						}
					}
					else
					{
						derivedAlias.columns.Add(@"[" + FragmentTextHelper.GetFragmentText(expr.ColumnName) + @"]");
					}
				}
				else if (expr.Expression is ColumnReferenceExpression)
				{
					// An unaliased column reference takes its last part, so t.a contributes a.
					var value = (expr.Expression as ColumnReferenceExpression).MultiPartIdentifier.Identifiers.Last();
					derivedAlias.columns.Add(WrapInQuotes(value.Value, value.QuoteType));
				}
				else
				{
					// Other unnamed expressions fall back to their source text in brackets.
					derivedAlias.columns.Add(@"[" + FragmentTextHelper.GetFragmentText(selectElement) + @"]");
				}
			}
			else if (selectElement is SelectStarExpression)
			{
				// A star stays literal because its columns are unknown here.
				derivedAlias.columns.Add("*");
			}
			else
			{
				derivedAlias.columns.Add(@"[" + FragmentTextHelper.GetFragmentText(selectElement) + @"]");
			}
		} //foreach

		// Later visits return early, while base.Visit still walks nested fragments.
		_seenSelectElement = true;
		base.Visit(node);
	} //Visit

	private string GetValue(Identifier identifier)
	{
		return WrapInQuotes(identifier.Value, identifier.QuoteType);
	} //GetValue
} //QuerySpecificationVisitor
