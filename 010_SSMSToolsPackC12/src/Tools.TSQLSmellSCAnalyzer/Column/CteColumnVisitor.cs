/*
 * Fills in column names for derived-table entries that were already collected and whose name
 * matches a CTE in a WITH clause. Each matching entry is marked as not coming from a derived
 * table. Its columns come from the CTE's explicit column list if it has one, otherwise from the
 * select list of the CTE's leftmost query specification.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class CteColumnVisitor : FragmentVisitorBase {
  /// <summary>
  /// This is the caller's list, not a copy, so column names added here show up in the caller's
  /// entries.
  /// </summary>
  private List<DerivedTableInfo> items;

  public CteColumnVisitor(List<DerivedTableInfo> items, int firstIndex, int lastIndex) : base(firstIndex, lastIndex) {
    this.SetItems(items);
  }

  public List<DerivedTableInfo> GetItems() {
    return this.items;
  }

  private void SetItems(List<DerivedTableInfo> value) {
    this.items = value;
  }

  public override void Visit(WithCtesAndXmlNamespaces qs) {
    // With no collected entries there is nothing to match, so the WITH clause and its children are
    // not traversed.
    if (this.GetItems().Count == 0) {
      return;
    }

    foreach (CommonTableExpression cte in qs.CommonTableExpressions) {
      DerivedTableInfo cte2 = this.GetItems().FirstOrDefault(c => c.Matches("", cte.ExpressionName.Value));
      if (cte2 == null) {
        continue;
      }

      cte2.IsFromDerivedTable = false;
      // An explicit column list such as WITH c(x, y) takes precedence over the select list.
      if (cte.Columns != null && cte.Columns.Count > 0) {
        foreach (var ident in cte.Columns) {
          cte2.Columns.Add(this.WrapInQuotes(ident.Value, ident.QuoteType));
        }
      } else if (cte.QueryExpression != null) {
        QuerySpecification qf = null;
        var df = cte.QueryExpression;
        // Walks to the leftmost query, so for (SELECT a FROM t) UNION SELECT b FROM u the column
        // name is taken from a.
        while (qf == null) {
          if (df is QuerySpecification) {
            qf = df as QuerySpecification;
          } else if (df is BinaryQueryExpression) {
            df = (df as BinaryQueryExpression).FirstQueryExpression;
          } else if (df is QueryParenthesisExpression) {
            df = (df as QueryParenthesisExpression).QueryExpression;
          } else {
            break;
          }
        }
        if (df != null) {
          foreach (var sf in qf.SelectElements) {
            if (sf is SelectStarExpression) {
              cte2.Columns.Add("*");
            } else if (sf is SelectScalarExpression) {
              var sf2 = sf as SelectScalarExpression;
              if (sf2.ColumnName != null) {
                if (sf2.ColumnName.Identifier != null) {
                  var df2 = sf2.ColumnName.Identifier;
                  cte2.Columns.Add(this.WrapInQuotes(df2.Value, df2.QuoteType));
                } else if (sf2.ColumnName.ValueExpression is StringLiteral) {
                  string sq = FragmentHost.GetFragmentText(sf2.ColumnName);
                  // A quoted alias such as 'Total' is re-quoted with square brackets, while other
                  // string-literal forms keep their raw text.
                  if (sq.First() == '\'' && sq.Last() == '\'') {
                    cte2.Columns.Add(this.WrapInQuotes(sf2.ColumnName.Value, QuoteType.SquareBracket));
                  } else {
                    cte2.Columns.Add(sq);
                  }
                } else {
                  cte2.Columns.Add("[" + FragmentHost.GetFragmentText(sf2.ColumnName) + "]");
                }
              } else if (sf2.Expression is ColumnReferenceExpression) {
                // Uses only the last part of a multi-part name, so t.dbo.col yields col.
                var df2 = ((sf2.Expression as ColumnReferenceExpression)).MultiPartIdentifier.Identifiers.LastOrDefault();
                if (df2 != null) {
                  // get the column's name...
                  cte2.Columns.Add(this.WrapInQuotes(df2.Value, df2.QuoteType));
                }
              } else {
                // An unaliased expression such as a + 1 becomes its bracketed source text.
                cte2.Columns.Add("[" + FragmentHost.GetFragmentText(sf2) + "]");
              }
            } else {
              cte2.Columns.Add("[" + FragmentHost.GetFragmentText(sf) + "]");
            }
          }
        }
      }
    }
    base.Visit(qs);
  }
}
