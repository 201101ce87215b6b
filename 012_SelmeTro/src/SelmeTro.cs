/*
 * Walks a parsed T-SQL tree and remembers the statement, query specification and select-star node
 * that the base class's ContainsPosition accepts for the given line and column. Each match
 * overwrites the earlier one, so with the visitor's parent-before-children order the innermost
 * match is kept; read the getters only after the tree has accepted this visitor.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class QueryNodeCollector : PositionVisitor
{
	private StatementWithCtesAndXmlNamespaces statement;

	private QuerySpecification querySpecification;

	private SelectStarExpression selectStar;

	public QueryNodeCollector(int line, int column)
		: base(line, column)
	{
	}

	public StatementWithCtesAndXmlNamespaces GetStatement()
	{
		return statement;
	}

	private void SetStatement(StatementWithCtesAndXmlNamespaces value)
	{
		statement = value;
	}

	public QuerySpecification GetQuerySpecification()
	{
		return querySpecification;
	}

	private void SetQuerySpecification(QuerySpecification value)
	{
		querySpecification = value;
	}

	public SelectStarExpression GetSelectStar()
	{
		return selectStar;
	}

	private void SetSelectStar(SelectStarExpression value)
	{
		selectStar = value;
	}

	public FromClause GetFromClause()
	{
		// Yields null when no query specification matched, instead of throwing.
		return (GetQuerySpecification() != null) ? GetQuerySpecification().FromClause : null;
	}

	public override void Visit(SelectStarExpression node)
	{
		if (ContainsPosition(node))
		{
			SetSelectStar(node);
		}
		// Called whether or not the node matched, so any base-class handling still runs.
		base.Visit(node);
	}

	public override void Visit(StatementWithCtesAndXmlNamespaces node)
	{
		if (ContainsPosition(node))
		{
			SetStatement(node);
		}
		base.Visit(node);
	}

	public override void Visit(QuerySpecification node)
	{
		if (ContainsPosition(node))
		{
			SetQuerySpecification(node);
		}
		base.Visit(node);
	}
}
