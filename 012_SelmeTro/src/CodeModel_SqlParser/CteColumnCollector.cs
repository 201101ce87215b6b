using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

/// <summary>
/// Gives the tables of a FROM clause that name a common table expression of the statement the expression's
/// columns: its column list, else the names of its first query's select list.
/// </summary>
internal sealed class CteColumnCollector : PositionVisitor
{
	private readonly List<SelmeTroDerivedTableInfo> tables;

	public CteColumnCollector(List<SelmeTroDerivedTableInfo> tables, int line, int column)
		: base(line, column)
	{
		this.tables = tables;
	}

	public override void Visit(CommonTableExpression node)
	{
		List<string> columns = node.Columns.Count > 0
			? node.Columns.Select(c => WrapWithQuotes(c.Value, c.QuoteType)).ToList()
			: SelectNames(node.QueryExpression);
		foreach (SelmeTroDerivedTableInfo table in tables.Where(t => t.CatalogName == "" && t.DatabaseName == "" && t.SourceName == node.ExpressionName.Value))
		{
			table.Columns = columns.ToList();
			table.IsExplicit = false;
		}
		base.Visit(node);
	}

	private List<string> SelectNames(QueryExpression query)
	{
		while (query is BinaryQueryExpression binary)
		{
			query = binary.FirstQueryExpression;
		}
		QuerySpecification specification = query as QuerySpecification;
		if (specification == null)
		{
			return new List<string>();
		}
		List<string> names = new List<string>();
		foreach (SelectElement element in specification.SelectElements)
		{
			if (element is SelectScalarExpression scalar && scalar.ColumnName != null && scalar.ColumnName.Identifier != null)
			{
				names.Add(WrapWithQuotes(scalar.ColumnName.Identifier.Value, scalar.ColumnName.Identifier.QuoteType));
			}
			else if (element is SelectScalarExpression reference && reference.Expression is ColumnReferenceExpression column)
			{
				Identifier last = column.MultiPartIdentifier.Identifiers.Last();
				names.Add(WrapWithQuotes(last.Value, last.QuoteType));
			}
			else
			{
				names.Add("[" + FragmentText.GetFragmentText(element) + "]");
			}
		}
		return names;
	}
}
