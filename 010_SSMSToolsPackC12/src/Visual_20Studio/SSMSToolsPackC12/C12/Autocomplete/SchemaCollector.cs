#region Imports

using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

#endregion

internal sealed class DerivedTableVisitor : FragmentVisitorBase
{
    #region Fields

    private QueryDerivedTable currentTable;
    private bool binaryQueryHandled;
    private bool selectCollected;
    private List<DerivedTableInfo> collectedTables;

    #endregion

    #region Accessors

    public List<DerivedTableInfo> GetResults()
    {
        return collectedTables;
    }

    private void SetResults(List<DerivedTableInfo> value)
    {
        collectedTables = value;
    }

    #endregion

    public DerivedTableVisitor(QueryDerivedTable queryDerivedTable, int line, int charIndex)
        : base(line, charIndex)
    {
        this.SetResults(new List<DerivedTableInfo>());
        this.selectCollected = false;
        this.currentTable = queryDerivedTable;
    }

    public override void Visit(BinaryQueryExpression node)
    {
        if (node.FirstQueryExpression is QuerySpecification)
        {
            this.Visit(node.FirstQueryExpression as QuerySpecification);
            this.binaryQueryHandled = true;
        }

        base.Visit(node);
    }

    public override void Visit(QuerySpecification node)
    {
        if (!this.binaryQueryHandled && !this.selectCollected)
        {
            DerivedTableInfo ti = new DerivedTableInfo();
            ti.IsFromDerivedTable = false;

            if (this.currentTable.Alias == null)
            {
                ti.QuotedAlias = "";
                ti.RawAlias = "";
            }
            else
            {
                ti.QuotedAlias = this.WrapInQuotes(this.currentTable.Alias.Value, this.currentTable.Alias.QuoteType) + ".";
                ti.RawAlias = this.currentTable.Alias.Value + ".";
            }

            ti.Columns = this.currentTable.Columns.Select(c => this.WrapInQuotes(c)).ToList();

            this.GetResults().Add(ti);

            foreach (SelectElement se in node.SelectElements)
            {
                if (se is SelectScalarExpression)
                {
                    SelectScalarExpression sse = se as SelectScalarExpression;

                    if (sse.ColumnName != null)
                    {
                        if (sse.ColumnName.Identifier != null)
                        {
                            Identifier ident = sse.ColumnName.Identifier;
                            ti.Columns.Add(WrapInQuotes(ident.Value, ident.QuoteType));
                        }
                        else
                        {
                            if (sse.ColumnName.ValueExpression is StringLiteral)
                            {
                                string valueExprString = FragmentHost.GetFragmentText(sse.ColumnName);

                                if(valueExprString.First() == '"' && valueExprString.Last() == '"')
                                {
                                    ti.Columns.Add(WrapInQuotes(sse.ColumnName.Value, QuoteType.SquareBracket));
                                }
                                else
                                {
                                    ti.Columns.Add(valueExprString);
                                }
                                
                            }
                            else
                            {
                                ti.Columns.Add("[" + FragmentHost.GetFragmentText(sse.ColumnName) + "]");
                            }
                        }
                            
                    }
                    else if (sse.Expression is ColumnReferenceExpression)
                    {
                        Identifier ident = ((sse.Expression as ColumnReferenceExpression).MultiPartIdentifier.Identifiers).Last();
                        ti.Columns.Add(WrapInQuotes(ident.Value, ident.QuoteType));
                    }
                    else
                    {
                        ti.Columns.Add("[" + FragmentHost.GetFragmentText(se) + "]");
                    }
                }
                else if (se is SelectStarExpression)
                {
                    ti.Columns.Add("*");
                }
                else
                {
                    ti.Columns.Add("[" + FragmentHost.GetFragmentText(se) + "]");
                }
            }

            this.selectCollected = true;
            base.Visit(node);
        }
    }

    private string WrapInQuotes(Identifier ident)
    {
        return this.WrapInQuotes(ident.Value, ident.QuoteType);
    }
}
