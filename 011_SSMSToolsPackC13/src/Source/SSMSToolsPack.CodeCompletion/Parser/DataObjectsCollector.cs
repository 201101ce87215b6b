/*
 * Enriches a caller-supplied list of ColumnInfo items with details from a WITH clause. When a WITH
 * clause is visited, each common table expression whose name matches a list entry is marked
 * derived and given column names. Names come from the explicit column list if there is one,
 * otherwise from the select list of the first plain query found in the expression. The list comes
 * in through the constructor and its entries are changed in place, so the caller reads the results
 * from its own list or through GetItems.
 */
using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

using System.Linq;

/// <summary>
/// Marks the known items that are common table expressions and fills in their column names.
/// </summary>
internal sealed class WithCtesVisitor : SpanVisitor
{
    /// <summary>
    /// The caller's list, stored without copying, so updates to its entries are visible to whoever
    /// created this visitor.
    /// </summary>
    private List<ColumnInfo> setVariables;
    public List<ColumnInfo> GetItems()
    {
        return setVariables;
    }
    private void SetItems(List<ColumnInfo> items)
    {
        setVariables = items;
    }

    public override void Visit(WithCtesAndXmlNamespaces node)
    {
        // On an empty list nothing is done, and base.Visit is skipped too, so nodes nested under
        // this clause are not visited.
        if (GetItems().Count > 0)
        {
            foreach (CommonTableExpression cte in node.CommonTableExpressions)
            {
                // Matching uses an empty first argument and the CTE name, and only the first
                // matching entry is updated for each CTE.
                ColumnInfo data = GetItems().FirstOrDefault(p => p.Matches("", cte.ExpressionName.Value));
                if (data != null)
                {
                    // Set before any columns are added, so a matched CTE is marked derived even if
                    // no column names are found.
                    data.isDerived = true;
                    
                    // A column list written after the CTE name takes precedence, and the query's
                    // select list is then ignored.
                    if (cte.Columns != null && cte.Columns.Count > 0)
                    {
                        foreach (Identifier columnIdentifier in cte.Columns)
                        {
                            data.columns.Add(WrapInQuotes(columnIdentifier.Value, columnIdentifier.QuoteType));
                        }
                    }
                    else if (cte.QueryExpression != null)
                    {
                        QuerySpecification queryExprs = null;
                        QueryExpression qe = cte.QueryExpression;
                        // Set operations take their column names from their first operand, so the
                        // loop follows the left side. Example: (SELECT a FROM t) UNION SELECT b
                        // FROM u goes through the binary node, then the parenthesis, and yields
                        // column a.
                        while (!(queryExprs is QuerySpecification) && qe != null)
                        {
                            if (qe is QuerySpecification)
                            {
                                queryExprs = qe as QuerySpecification;
                            }
                            else if (qe is BinaryQueryExpression)
                            {
                                qe = (qe as BinaryQueryExpression).FirstQueryExpression;
                            }
                            else if (qe is QueryParenthesisExpression)
                            {
                                qe = (qe as QueryParenthesisExpression).QueryExpression;
                            }
                            else
                            {
                                // Any other query expression type ends the search.
                                break;
                            }
                        }
                        if (qe != null)
                        {
                            foreach (SelectElement element in queryExprs.SelectElements)
                            {
                                // A star is recorded literally and is not expanded into columns.
                                if (element is SelectStarExpression)
                                {
                                    data.columns.Add("*");
                                }
                                else if (element is SelectScalarExpression)
                                {
                                    SelectScalarExpression scalarExpr = element as SelectScalarExpression;
                                    // An alias wins over the expression's own name.
                                    if (scalarExpr.ColumnName != null)
                                    {
                                        if (scalarExpr.ColumnName.Identifier != null)
                                        {
                                            Identifier columnIdentifier = scalarExpr.ColumnName.Identifier;
                                            data.columns.Add(WrapInQuotes(columnIdentifier.Value, columnIdentifier.QuoteType));
                                        }
                                        else if (scalarExpr.ColumnName.ValueExpression is StringLiteral)
                                        {
                                            var expr = FragmentTextHelper.GetFragmentText(scalarExpr.ColumnName);
                                            // An alias written in double quotes is rebuilt from
                                            // its value with double quotes; any other string
                                            // literal keeps its raw text, such as 'total' with its
                                            // single quotes.
                                            if (expr.First() == '\"' && expr.Last() == '\"')
                                            {
                                                data.columns.Add(WrapInQuotes(scalarExpr.ColumnName.Value, QuoteType.DoubleQuote));
                                            }
                                            else
                                            {
                                                data.columns.Add(expr);
                                            }
                                        }
                                        else
                                        {
                                            // Any other alias form is recorded as its fragment
                                            // text between the markers xxx and yyy.
                                            data.columns.Add("xxx" + FragmentTextHelper.GetFragmentText(scalarExpr.ColumnName) + "yyy");
                                        }
                                    }
                                    else if (scalarExpr.Expression is ColumnReferenceExpression)
                                    {
                                        // Without an alias, a column reference is named after the
                                        // last part of its name: t.Col gives Col.
                                        Identifier columnIdentifier = (scalarExpr.Expression as ColumnReferenceExpression).MultiPartIdentifier.Identifiers.LastOrDefault();
                                        if (columnIdentifier != null)
                                        {
                                            data.columns.Add(WrapInQuotes(columnIdentifier.Value, columnIdentifier.QuoteType));
                                        }
                                    }
                                    else
                                    {
                                        // Other unaliased expressions are recorded as their text
                                        // between the same markers.
                                        data.columns.Add("xxx" + FragmentTextHelper.GetFragmentText(scalarExpr) + "yyy");
                                    }
                                }
                                else
                                {
                                    data.columns.Add("xxx" + FragmentTextHelper.GetFragmentText(element) + "yyy");
                                }

                            }
                        }

                    }
                }
            }
            base.Visit(node);
        }
    }

    /// <summary>
    /// Initializes a new instance of the WithCtesVisitor class.
    /// </summary>
    public WithCtesVisitor(List<ColumnInfo> items, int line, int column) :
        base(line, column)
    {
        // Only the reference is kept, so the caller must keep this list to see the changes.
        this.SetItems(items);
    }
}
