/*
 * Scans a parsed T-SQL fragment and collects warnings about risky statements: TRUNCATE, UPDATE or
 * DELETE without WHERE, DROP TABLE, DROP DATABASE, and transactions left open at the end. The
 * parser's visitor calls the Visit overloads as it walks the tree. Each overload checks its own
 * EdPlusSettings switch and then either adds a ListItem at once or updates the shared transaction
 * counters. CollectResults must run after the walk, because it turns the final transaction state
 * into a warning and sorts everything by position in the script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;

internal sealed class TransactionAwareVisitor : SpanVisitor
{
    #region Methods - Variables
    /// <summary>
    /// Warnings in the order the walk found them. CollectResults sorts a copy and leaves this list
    /// as it is.
    /// </summary>
    private List<ListItem> _operations;
    /// <summary>
    /// Net count of BEGINs minus COMMITs and unnamed or non-savepoint ROLLBACKs. Extra COMMITs can
    /// push it to zero or below, and then no open-transaction warning is raised.
    /// </summary>
    private int _openTransaction;
    /// <summary>
    /// The statement the open-transaction warning points at. It is cleared only by an unnamed
    /// ROLLBACK, so the next BEGIN or SAVE becomes the new anchor.
    /// </summary>
    private TransactionStatement _first_transaction;
    /// <summary>
    /// Savepoint names, compared without regard to case, so a ROLLBACK to a savepoint does not
    /// lower the count.
    /// </summary>
    private HashSet<string> _savepoints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    #endregion

    #region Methods - Constructors
    public TransactionAwareVisitor(int startLine, int startColumn) : base(startLine, startColumn)
    {
        this._operations = new List<ListItem>();
    }
    #endregion

    #region Methods - Events
    /// <summary>
    /// Adds the open-transaction warning last, but the Priority sort still places it at its
    /// statement's offset among the other warnings.
    /// </summary>
    public List<ListItem> CollectResults()
    {
        // Add any un-closed transactions to our list of returned operations
        if (EdPlusSettings.a().CheckForOpenTx == true && this._openTransaction > 0)
        {
            if (this._first_transaction != null)
            {
                var operation = this.AddOperationWrapped(this._first_transaction, this.startLine);
                this._operations.Add(operation);
            }
        }

        // Priority is the statement's character offset, so warnings come out in script order.
        return this._operations.OrderBy(a => a.Priority).ToList();
    }

    public override void Visit(BeginTransactionStatement statement)
    {
        // Track transaction (BEGIN & end count)
        if (EdPlusSettings.a().CheckForOpenTx == true)
        {
            // Remember the first BEGIN TRANSACTION that gets used
            if (this._first_transaction == null)
            {
                this._first_transaction = statement;
            }

            this._openTransaction = this._openTransaction + 1;
        }
    }

    public override void Visit(SaveTransactionStatement statement)
    {
        // Track transaction (BEGIN & end count)
        if (EdPlusSettings.a().CheckForOpenTx == true)
        {
            // Remember the first transaction statement that gets used
            if (this._first_transaction == null)
            {
                // A SAVE alone does not raise the count, so it becomes the anchor but is reported
                // only if a BEGIN also stays open.
                this._first_transaction = statement;
            }

            this._savepoints.Add(statement.Name.Value);
        }
    }

    public override void Visit(CommitTransactionStatement statement)
    {
        // Track transaction (BEGIN & end count)
        if (EdPlusSettings.a().CheckForOpenTx == true)
        {
            this._openTransaction = this._openTransaction - 1;
        }
    }

    public override void Visit(RollbackTransactionStatement statement)
    {
        // Track transaction (BEGIN & end count)
        if (EdPlusSettings.a().CheckForOpenTx == true)
        {
            // An unnamed ROLLBACK undoes every nested level, so the count and anchor both reset.
            if (statement.Name == null)
            {
                // Rollback all if transaction name is empty
                this._openTransaction = 0;
                this._first_transaction = null;
            }
            else if (!this._savepoints.Contains(statement.Name.Value))
            {
                // Just remove count of one if there's an explicate transaction name
                this._openTransaction = this._openTransaction - 1;
            }
        }
    }

    public override void Visit(TruncateTableStatement statement)
    {
        try
        {
            if (EdPlusSettings.a().CheckForTruncate == true)
            {
                if (EdPlusSettings.a().IgnoreTempTables == true)
                {
                    // Names starting with '#' are temporary tables.
                    if (statement.TableName.BaseIdentifier.Value.StartsWith("\u0023") == true)
                    {
                        return;
                    }
                }

                var operation = this.AddOperationWrapped(statement, this.startLine);
                this._operations.Add(operation);
            }
        }
        catch (Exception) { throw; }
    }

    public override void Visit(UpdateStatement statement)
    {
        try
        {
            if (EdPlusSettings.a().CheckForUpdateNoWhere == true)
            {
                // Statements reading from anything but plain tables are not reported
                if (statement.UpdateSpecification.FromClause != null)
                {
                    // Any FROM entry that is not a plain named table skips the check, such as a
                    // join or derived table.
                    if (statement.UpdateSpecification.FromClause.TableReferences.Any(a => !(a is NamedTableReference)))
                    {
                        return;
                    }
                }

                if (statement.UpdateSpecification.WhereClause != null)
                {
                    return;
                }

                if (EdPlusSettings.a().IgnoreTempTables == true)
                {
                    // A '#' table or a '@' table variable target counts as temporary.
                    if (this.IsTempTable(statement.UpdateSpecification.Target) == true)
                    {
                        return;
                    }
                }

                var operation = this.AddOperationWrapped(statement, this.startLine);
                this._operations.Add(operation);
            }
        }
        catch (Exception) { throw; }
    }

    public override void Visit(DeleteStatement statement)
    {
        try
        {
            if (EdPlusSettings.a().CheckForDeleteNoWhere == true)
            {
                // Statements reading from anything but plain tables are not reported
                if (statement.DeleteSpecification.FromClause != null)
                {
                    if (statement.DeleteSpecification.FromClause.TableReferences.Any(a => !(a is NamedTableReference)))
                    {
                        return;
                    }
                }

                if (statement.DeleteSpecification.WhereClause != null)
                {
                    return;
                }

                if (EdPlusSettings.a().IgnoreTempTables == true)
                {
                    if (this.IsTempTable(statement.DeleteSpecification.Target) == true)
                    {
                        return;
                    }
                }

                var operation = this.AddOperationWrapped(statement, this.startLine);
                this._operations.Add(operation);
            }
        }
        catch (Exception) { throw; }
    }

    public override void Visit(DropTableStatement statement)
    {
        try
        {
            if (EdPlusSettings.a().CheckForDropTable == true)
            {
                if (EdPlusSettings.a().IgnoreTempTables == true)
                {
                    // The statement is skipped only when every dropped table is temporary. "DROP
                    // TABLE #a, b" is still reported.
                    if (statement.Objects.All(a => a.BaseIdentifier.Value.StartsWith("\u0023")) == true)
                    {
                        return;
                    }
                }

                var operation = this.AddOperationWrapped(statement, this.startLine);
                this._operations.Add(operation);
            }
        }
        catch (Exception) { throw; }
    }

    public override void Visit(DropDatabaseStatement statement)
    {
        try
        {
            // DROP DATABASE is switched on by the same CheckForDropTable setting as DROP TABLE.
            if (EdPlusSettings.a().CheckForDropTable == true)
            {
                var operation = this.AddOperationWrapped(statement, this.startLine);
                this._operations.Add(operation);
            }
        }
        catch (Exception) { throw; }
    }
    #endregion

    #region Methods
    private bool IsTempTable(TableReference reference)
    {
        if (reference is NamedTableReference)
        {
            // Only the base name part is tested, so a schema or database prefix does not matter.
            return (reference as NamedTableReference).SchemaObject.BaseIdentifier.Value.StartsWith("\u0023");
        }
        else if (reference is VariableTableReference)
        {
            return (reference as VariableTableReference).Variable.Name.StartsWith("\u0040");
        }

        // Other reference kinds, such as joins or derived tables, are never treated as temporary.
        return false;
    }

    /// <summary>
    /// Builds one warning from a statement. The type checks below override the default Code, and a
    /// transaction warning also gets a fixed Title instead of the statement text.
    /// </summary>
    private ListItem AddOperationWrapped(TSqlStatement statement, int lineOffset)
    {
        ListItem operation = new ListItem();
        operation.Code = StringTable.fh(83376);

        // Takes the statement's own tokens from the shared script token stream. For example,
        // FirstTokenIndex 4 and LastTokenIndex 9 take tokens 4 through 9, which is six tokens.
        IEnumerable<TSqlParserToken> tokens = statement.ScriptTokenStream
            .Skip(statement.FirstTokenIndex)
            .Take(statement.LastTokenIndex - statement.FirstTokenIndex + 1);
        // Joins the token text with one character replaced in each token, building the statement
        // text shown as the title.
        operation.Title = string.Join("", tokens.Select(a => a.Text.Replace((char)TableAccessor.IntAt(49), (char)TableAccessor.IntAt(40))).ToList());

        operation.Priority = statement.StartOffset;
        operation.Note = string.Format(StringTable.fh(83383), statement.StartLine + lineOffset, statement.StartColumn);

        if (statement is DeleteStatement)
        {
            operation.Code = StringTable.fh(83400);
        }
        else if (statement is TruncateTableStatement)
        {
            operation.Code = StringTable.fh(83408);
        }
        else if (statement is UpdateStatement)
        {
            operation.Code = StringTable.fh(83418);
        }
        else if (statement is DropTableStatement)
        {
            operation.Code = StringTable.fh(83426);
        }
        else if (statement is DropDatabaseStatement)
        {
            operation.Code = StringTable.fh(83438);
        }
        else if (statement is TransactionStatement)
        {
            operation.Code = StringTable.fh(83455);
            operation.Title = StringTable.fh(83210);
        }

        return operation;
    }
    #endregion
}
