/*
 * Walks a ScriptDom syntax tree and records the statement, query specification and SELECT *
 * expression that the base class's span test accepts for the range given to the constructor. Each
 * Visit override stores a matching node and then calls the base visit, so a later match overwrites
 * an earlier one and each getter returns the last match seen. Every getter returns null until a
 * fragment has accepted this visitor.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class QueryTreeCacheVisitor : SpanVisitor
{
  private StatementWithCtesAndXmlNamespaces statement;
  private QuerySpecification querySpecification;
  private SelectStarExpression starExpression;

  public QueryTreeCacheVisitor(int start, int end)
    : base(start, end)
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

  public SelectStarExpression GetStarExpression()
  {
    return this.starExpression;
  }

  private void SetStarExpression(SelectStarExpression value)
  {
    this.starExpression = value;
  }

  public FromClause GetFromClause()
  {
    // Returns null when no query specification matched, instead of reading FromClause from a
    // missing node.
    QuerySpecification specification = this.GetQuerySpecification();
    if (specification != null)
      return this.GetQuerySpecification().FromClause;
    return (FromClause) null;
  }

  public override void Visit(SelectStarExpression node)
  {
    if (this.IsWithinSpan(node))
      this.SetStarExpression(node);
    base.Visit(node);
  }

  public override void Visit(StatementWithCtesAndXmlNamespaces node)
  {
    if (this.IsWithinSpan(node))
      this.SetStatement(node);
    base.Visit(node);
  }

  public override void Visit(QuerySpecification node)
  {
    if (this.IsWithinSpan(node))
      this.SetQuerySpecification(node);
    base.Visit(node);
  }
}
