using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;


/// <summary>
/// Collects the tables referenced by the first FROM clause that is visited.
/// </summary>
internal sealed class FromClauseVisitor : SpanVisitor
{
    private bool isProcVarDeclaration;
    private List<ColumnInfo> setVariables;
    public List<ColumnInfo> GetItems()
    {
        return setVariables;
    }
    private void SetItems(List<ColumnInfo> items)
    {
        setVariables = items;
    }
    public override void Visit(FromClause node)
    {
        // Only the first FROM clause this visitor reaches contributes tables. Later ones, and
        // their children, are skipped.
        if (!isProcVarDeclaration)
        {
            //Obtenemos tablas de la query
            TableReferenceCollector dc = new TableReferenceCollector(startLine, startColumn);
            // A nested collector gathers the table references under this clause, using the same
            // start position.
            node.Accept(dc);
            this.GetItems().AddRange(dc.GetTables());
            isProcVarDeclaration = true;

            base.Visit(node); 
        }
    }

    /// <summary>
    /// Initializes a new instance of the FromClauseVisitor class.
    /// </summary>
    public FromClauseVisitor(int line, int column) :
        base(line, column)
    {
        this.SetItems(new List<ColumnInfo>());
    }
}
