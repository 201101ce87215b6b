/*
 * Collects the table references of the first FROM clause the traversal reaches, using a
 * table-reference collector limited to the same index range. The results are stored in a list that
 * callers read through GetItems.
 */
using System.Collections.Generic;
using Microsoft.SqlServer.TransactSql.ScriptDom;

internal sealed class C12FromClauseVisitor : FragmentVisitorBase {
  private bool visited;
  private List<DerivedTableInfo> items;

  public C12FromClauseVisitor(int firstIndex, int lastIndex) : base(firstIndex, lastIndex) {
    this.SetItems(new List<DerivedTableInfo>());
  }

  public List<DerivedTableInfo> GetItems() {
    return this.items;
  }

  private void SetItems(List<DerivedTableInfo> value) {
    this.items = value;
  }

  public override void Visit(FromClause fragment) {
    // Once set, the flag makes every later FROM clause, including its children, get skipped.
    if (this.visited == false) {
      var collector = new C12TableReferenceCollector(this.FirstIndex, this.LastIndex);
      fragment.Accept(collector);
      this.GetItems().AddRange(collector.GetTableReferences());
      this.visited = true;
      base.Visit(fragment);
    }
  }
}
