using Microsoft.SqlServer.TransactSql.ScriptDom;

#region TSQL Code Intellisence helper classes

/// <summary>
/// Captures a TSQL statement while walking the parse tree: either the first statement
/// that starts within the anchor range, or the last statement visited.
/// </summary>
internal sealed class CapturingStatementVisitor : FragmentVisitorBase
{
   #region fields

   bool statementFound;
   bool captureEveryStatement;
   TSqlStatement currentStatement;
   #endregion

   #region constructor

   public CapturingStatementVisitor(int start, int end)
      : base(start, end)
   {
   }

   public CapturingStatementVisitor(bool captureEveryStatement)
      : base(-1, -1)
   {
      this.captureEveryStatement = captureEveryStatement;
   }
   #endregion

   #region methods

   public TSqlStatement GetCurrentStatement()
   {
      // Null if nothing was captured during the walk.
      return currentStatement;
   }

   void SetCurrentStatement(TSqlStatement statement)
   {
      currentStatement = statement;
   }

   public override void Visit(TSqlStatement node)
   {
      if (captureEveryStatement)
      {
         // Overwritten on every visit, so after the walk this holds the last statement visited.
         SetCurrentStatement(node);
      }
      else if (!statementFound)
      {
         if (StartsWithinAnchor(node))
         {
            SetCurrentStatement(node);
            // Once one statement matches, later ones are skipped, so the first statement starting
            // within the anchor wins.
            statementFound = true;
         }
      }
      base.Visit(node);
   }
   #endregion
}
#endregion
