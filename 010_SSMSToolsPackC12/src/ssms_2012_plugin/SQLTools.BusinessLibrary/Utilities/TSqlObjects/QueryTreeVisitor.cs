/*
 * Walks a parsed T-SQL tree and keeps the statement, query specification and select-star
 * expression that StartsWithinAnchor accepts for the text range passed to the constructor. Each
 * Visit override records a matching node before calling base.Visit, so a later match overwrites an
 * earlier one; read the getters after the walk.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class QueryTreeVisitor : FragmentVisitorBase
{
	private StatementWithCtesAndXmlNamespaces statement;

	private QuerySpecification querySpecification;

	private SelectStarExpression selectStar;

	public QueryTreeVisitor(int textStart, int textEnd)
		: base(textStart, textEnd)
	{
	}

	public StatementWithCtesAndXmlNamespaces GetStatement()
	{
		return this.statement;
	}

	private void SetStatement(StatementWithCtesAndXmlNamespaces value)
	{
		this.statement = value;
	}

	public QuerySpecification GetQuerySpecification()
	{
		return this.querySpecification;
	}

	private void SetQuerySpecification(QuerySpecification value)
	{
		this.querySpecification = value;
	}

	public SelectStarExpression GetSelectStar()
	{
		return this.selectStar;
	}

	private void SetSelectStar(SelectStarExpression value)
	{
		this.selectStar = value;
	}

	/// <summary>
	/// Returns null both when no query specification matched and when the matched one has no FROM
	/// clause.
	/// </summary>
	public FromClause GetFromClause()
	{
		if (GetQuerySpecification() != null)
		{
			return GetQuerySpecification().FromClause;
		}
		return null;
	}

	public override void Visit(SelectStarExpression node)
	{
		if (StartsWithinAnchor(node))
		{
			SetSelectStar(node);
		}
		base.Visit(node);
	}

	public override void Visit(StatementWithCtesAndXmlNamespaces node)
	{
		if (StartsWithinAnchor(node))
		{
			SetStatement(node);
		}
		base.Visit(node);
	}

	public override void Visit(QuerySpecification node)
	{
		if (StartsWithinAnchor(node))
		{
			SetQuerySpecification(node);
		}
		base.Visit(node);
	}
}
