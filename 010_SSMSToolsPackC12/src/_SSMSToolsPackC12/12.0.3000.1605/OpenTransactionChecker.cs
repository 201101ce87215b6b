/*
 * Walks a parsed T-SQL script and collects a warning entry for each risky statement: TRUNCATE,
 * UPDATE or DELETE with no WHERE, DROP TABLE, DROP DATABASE, and a transaction left open. Each
 * check runs only when its setting is on, and the setting is read again at every visit.
 * Transaction visits keep a running count and remember the first transaction statement.
 * CollectViolations must run after the whole tree is visited: it adds the open-transaction entry
 * if the count is still positive and returns all entries sorted by position in the script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;

internal sealed class OpenTransactionChecker : FragmentVisitorBase {
  private List<PageEntry> entries;
  /// <summary>
  /// Rises by one per BEGIN and falls by one per COMMIT, and by one per named ROLLBACK that names
  /// no recorded savepoint. It can go below zero: a COMMIT then a BEGIN leaves it at 0, so no
  /// warning is raised.
  /// </summary>
  private int openCount;
  /// <summary>
  /// This is the statement the open-transaction entry points at. A SAVE TRAN can set it without
  /// raising the count.
  /// </summary>
  private TransactionStatement firstTransaction;
  /// <summary>
  /// Savepoint names are matched without regard to case.
  /// </summary>
  private HashSet<string> savepoints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

  public OpenTransactionChecker(int firstIndex, int secondIndex) : base(firstIndex, secondIndex) {
    entries = new List<PageEntry>();
  }

  /// <summary>
  /// With BEGIN, BEGIN, COMMIT the count ends at 1, so one entry is added for the first BEGIN.
  /// Sorting by Priority, which holds each statement's start offset, puts the entries in script
  /// order.
  /// </summary>
  public List<PageEntry> CollectViolations() {
    if (C12EdPlusSettings.a().CheckForOpenTx && openCount > 0) {
      if (firstTransaction != null) {
        var entry = CreateEntry(firstTransaction, FirstIndex);
        entries.Add(entry);
      }
    }
    return entries.OrderBy(e => e.Priority).ToList();
  }

  public override void Visit(BeginTransactionStatement statement) {
    if (C12EdPlusSettings.a().CheckForOpenTx) {
      if (firstTransaction == null) {
        firstTransaction = statement;
      }
      openCount += 1;
    }
  }

  /// <summary>
  /// Records the savepoint name so that a later ROLLBACK to it leaves the count alone.
  /// </summary>
  public override void Visit(SaveTransactionStatement statement) {
    if (C12EdPlusSettings.a().CheckForOpenTx) {
      if (firstTransaction == null) {
        firstTransaction = statement;
      }
      savepoints.Add(statement.Name.Value);
    }
  }

  public override void Visit(CommitTransactionStatement statement) {
    if (C12EdPlusSettings.a().CheckForOpenTx) {
      openCount -= 1;
    }
  }

  public override void Visit(RollbackTransactionStatement statement) {
    if (C12EdPlusSettings.a().CheckForOpenTx) {
      // A ROLLBACK with no name ends every nesting level, so the count goes to zero and the
      // remembered statement is cleared.
      if (statement.Name == null) {
        openCount = 0;
        firstTransaction = null;
      } else if (!savepoints.Contains(statement.Name.Value)) {
        openCount -= 1;
      }
    }
  }

  public override void Visit(TruncateTableStatement statement) {
    if (C12EdPlusSettings.a().CheckForTruncate &&
        (!C12EdPlusSettings.a().IgnoreTempTables ||
         !statement.TableName.BaseIdentifier.Value.StartsWith(StringTable.fi(77608)))) {
      var entry = CreateEntry(statement, FirstIndex);
      entries.Add(entry);
    }
  }

  /// <summary>
  ///     Flags an update without a where clause whose from clause, if any, holds only named tables,
  ///     unless temp tables are ignored and the target is one.
  /// </summary>
  /// <param name="statement"></param>
  public override void Visit(UpdateStatement statement) {
    // A FROM clause holding anything other than named tables, such as a join, exempts the
    // statement. So UPDATE t ... FROM t JOIN u is not flagged.
    if (C12EdPlusSettings.a().CheckForUpdateNoWhere && (statement.UpdateSpecification.FromClause == null ||
                                                     !statement.UpdateSpecification.FromClause.TableReferences.Any(e =>
                                                       !(e is NamedTableReference))) &&
        statement.UpdateSpecification.WhereClause == null && (!C12EdPlusSettings.a().IgnoreTempTables ||
        !IsTempTableReference(statement.UpdateSpecification.Target))) {
      var entry = CreateEntry(statement, FirstIndex);
      entries.Add(entry);
    }
  }

  public override void Visit(DeleteStatement statement) {
    if (C12EdPlusSettings.a().CheckForDeleteNoWhere && (statement.DeleteSpecification.FromClause == null ||
                                                     !statement.DeleteSpecification.FromClause.TableReferences.Any(e =>
                                                       !(e is NamedTableReference))) &&
        statement.DeleteSpecification.WhereClause == null && (!C12EdPlusSettings.a().IgnoreTempTables ||
        !IsTempTableReference(statement.DeleteSpecification.Target))) {
      var entry = CreateEntry(statement, FirstIndex);
      entries.Add(entry);
    }
  }

  public override void Visit(DropTableStatement statement) {
    if (C12EdPlusSettings.a().CheckForDropTable &&
        (!C12EdPlusSettings.a().IgnoreTempTables || !statement.Objects.All(e => e.BaseIdentifier.Value.StartsWith(
                                                                          StringTable.fi(75956))))) {
      var entry = CreateEntry(statement, FirstIndex);
      entries.Add(entry);
    }
  }

  public override void Visit(DropDatabaseStatement statement) {
    // DROP DATABASE shares the DROP TABLE setting and has no temp-table exemption.
    if (C12EdPlusSettings.a().CheckForDropTable) {
      var entry = CreateEntry(statement, FirstIndex);
      entries.Add(entry);
    }
  }

  /// <summary>
  ///     check if the table reference is a named table or table variable whose name carries the temporary prefix
  /// </summary>
  /// <param name="reference"></param>
  /// <returns></returns>
  private bool IsTempTableReference(TableReference reference) {
    if (reference is NamedTableReference) {
      return (reference as NamedTableReference).SchemaObject.BaseIdentifier.Value.StartsWith(StringTable.fi(77610));
    }
    if (reference is VariableTableReference) {
      return (reference as VariableTableReference).Variable.Name.StartsWith(StringTable.fi(77620));
    }
    return false;
  }

  private PageEntry CreateEntry(TSqlStatement statement, int lineOffset) {
    var entry = new PageEntry();
    entry.Name = StringTable.fi(77622);
    // Takes the statement's tokens from first to last, inclusive, and joins them with newlines
    // turned into spaces, so the source text fits on one line.
    var tokens = statement.ScriptTokenStream.Skip(statement.FirstTokenIndex)
      .Take(statement.LastTokenIndex - statement.FirstTokenIndex + 1);
    entry.Location = string.Join("", tokens.Select(e => e.Text.Replace('\n', ' ')).ToList());
    // The line is shifted by the offset passed in, which is FirstIndex for every caller here.
    entry.Note = string.Format(StringTable.fi(77629), statement.StartLine + lineOffset, statement.StartColumn);
    entry.Priority = statement.StartOffset;
    if (statement is DropTableStatement) {
      entry.Name = StringTable.fi(76000);
    } else if (statement is DropDatabaseStatement) {
      entry.Name = StringTable.fi(76020);
    } else if (statement is TruncateTableStatement) {
      entry.Name = StringTable.fi(75990);
    } else if (statement is UpdateStatement) {
      entry.Name = StringTable.fi(75992);
    } else if (statement is DeleteStatement) {
      entry.Name = StringTable.fi(75982);
    } else if (statement is TransactionStatement) {
      entry.Name = StringTable.fi(75909);
      // For transaction entries, a fixed string replaces the statement text.
      entry.Location = StringTable.fi(75912);
    }

    return entry;
  }
}
