/*
 * Walks a T-SQL syntax tree and keeps one statement: the first that IsWithinSpan accepts, or in
 * take-all mode the last statement visited.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class FilteringStatementVisitor : SpanVisitor
{
    private bool done = false;
    private bool takeAll;
    private TSqlStatement statement;

    public TSqlStatement GetStatement() { return statement; }

    private void SetStatement(TSqlStatement fragment)
    {
        statement = fragment;
    }

    public FilteringStatementVisitor(int startPtr, int endPtr) : base(startPtr, endPtr)
    {
    }

    public FilteringStatementVisitor(bool takeAll) : base(-1, -1)
    {
        this.takeAll = takeAll;
    }

    public override void Visit(TSqlStatement fragment)
    {
        // Each visit here overwrites the result, so the last statement wins.
        if (takeAll)
        {
            SetStatement(fragment);
        }
        else if (!done)
        {
            if (IsWithinSpan(fragment))
            {
                SetStatement(fragment);
                // Stops later matches from replacing the first.
                done = true;
            }
        }

        base.Visit(fragment);
    }
}
