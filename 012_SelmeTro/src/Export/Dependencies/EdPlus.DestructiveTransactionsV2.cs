/*
 * Walks a parsed T-SQL script and gathers warnings for statements that can destroy data or leave a
 * transaction open, with each check switched on by the shared SelmeTroEdPlusSettings instance. As
 * ScriptDom walks the tree, the data checks in the Visit overrides add a LoggedEntry at once
 * through CreateItem. The transaction visits only update a nesting count, a first-seen statement
 * and a set of savepoint names. CollectStatements must run after the walk, because only then does
 * it turn a positive count into an entry and return everything sorted by source offset.
 */
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Aspects;
using SSMSToolsPackFeatures.EdPlus;
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class TransactionStatementCollector : PositionVisitor
{
    /// <summary>
    /// Entries built by CreateItem, in visit order, until CollectStatements sorts a copy.
    /// </summary>
    private List<LoggedEntry> _resChain;
    /// <summary>
    /// Count of open transactions: BEGIN adds one, COMMIT and a rollback to an unknown name
    /// subtract one, and an unnamed ROLLBACK resets it to zero. Extra commits can push it below
    /// zero, which suppresses the warning.
    /// </summary>
    private int _tm;
    /// <summary>
    /// First BEGIN or SAVE seen since the last unnamed ROLLBACK; its position is what the
    /// unclosed-transaction entry reports.
    /// </summary>
    private TransactionStatement tss;
    /// <summary>
    /// Compared case-insensitively, so ROLLBACK TRAN Sp1 matches SAVE TRAN sp1.
    /// </summary>
    private HashSet<string> _savepoints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public TransactionStatementCollector(int startLineOffset, int stopLineOffset) : base(startLineOffset, stopLineOffset)
    {
        _resChain = new List<LoggedEntry>();
    }

    public List<LoggedEntry> CollectStatements()
    {
        // Example: BEGIN, BEGIN, COMMIT leaves _tm at 1, so one Transaction entry is added at the
        // first BEGIN. A second call would add it again.
        if (SelmeTroEdPlusSettings.GetInstance().CheckForOpenTx
            && _tm > 0)
        {
            if (tss != null)
            {
                var t_CheckForDbItem = CreateItem(tss, StartLine);
                _resChain.Add(t_CheckForDbItem);
            }
        }

        // Level holds the statement's character offset, so this restores script order; OrderBy is
        // stable, so ties keep insertion order.
        return _resChain.OrderBy(s => s.Level).ToList();
    }

    #region Transactions
    public override void Visit(BeginTransactionStatement node)
    {
        if (SelmeTroEdPlusSettings.GetInstance().CheckForOpenTx)
        {
            if (tss == null)
            {
                tss = node;
            }

            _tm += 1;
        }
    }

    public override void Visit(SaveTransactionStatement node)
    {
        if (SelmeTroEdPlusSettings.GetInstance().CheckForOpenTx)
        {
            if (tss == null)
            {
                tss = node;
            }

            // A savepoint does not change the count, so a later rollback to it leaves the
            // transaction open.
            _savepoints.Add(node.Name.Value);
        }
    }

    public override void Visit(CommitTransactionStatement node)
    {
        if (SelmeTroEdPlusSettings.GetInstance().CheckForOpenTx)
        {
            _tm -= 1;
        }
    }

    public override void Visit(RollbackTransactionStatement node)
    {
        if (SelmeTroEdPlusSettings.GetInstance().CheckForOpenTx)
        {
            if (node.Name == null)
            {
                _tm = 0;
                tss = null;
            }
            else if (!_savepoints.Contains(node.Name.Value))
            {
                // A named rollback that is not a known savepoint is treated as closing one
                // transaction level; rollbacks to savepoints change nothing.
                _tm -= 1;
            }
        }
    }
    #endregion

    #region Truncate
    public override void Visit(TruncateTableStatement node)
    {
        try
        {
            if (SelmeTroEdPlusSettings.GetInstance().CheckForTruncate)
            {
                if (SelmeTroEdPlusSettings.GetInstance().IgnoreTempTables)
                {
                    // The prefix test covers both #local and ##global temp tables; any other name
                    // falls through and is reported.
                    if (node.TableName.BaseIdentifier.Value.StartsWith("#"))
                    {
                        return;
                    }
                }

                var t_CheckForDbItem = CreateItem(node, StartLine);
                _resChain.Add(t_CheckForDbItem);
            }
        }
        finally { }
    }
    #endregion Truncate


    #region Update
    public override void Visit(UpdateStatement node)
    {
        try
        {
            if (SelmeTroEdPlusSettings.GetInstance().CheckForUpdateNoWhere)
            {
                // Only plain FROM lists of named tables are checked, because Any(...) == false
                // means every reference is a NamedTableReference. An UPDATE with a join or a
                // derived table in FROM is never reported, even without WHERE.
                if (node.UpdateSpecification.FromClause == null
                    || node.UpdateSpecification.FromClause.TableReferences.Any(n => (n as NamedTableReference) == null) == false)
                {
                    if (node.UpdateSpecification.WhereClause == null)
                    {
                        if (SelmeTroEdPlusSettings.GetInstance().IgnoreTempTables)
                        {
                            if (IsTempTableReference(node.UpdateSpecification.Target))
                            {
                                return;
                            }
                        }

                        var t_CheckForDbItem = CreateItem(node, StartLine);
                        _resChain.Add(t_CheckForDbItem);
                    }
                }
            }
        }
        finally { }
    }
    #endregion Update

    #region Delete
    public override void Visit(DeleteStatement node)
    {
        try
        {
            if (SelmeTroEdPlusSettings.GetInstance().CheckForDeleteNoWhere)
            {
                if (node.DeleteSpecification.FromClause == null
                    || node.DeleteSpecification.FromClause.TableReferences.Any(n => (n as NamedTableReference) == null) == false)
                {
                    if (node.DeleteSpecification.WhereClause == null)
                    {
                        if (SelmeTroEdPlusSettings.GetInstance().IgnoreTempTables)
                        {
                            if (IsTempTableReference(node.DeleteSpecification.Target))
                            {
                                return;
                            }
                        }

                        var t_CheckForDbItem = CreateItem(node, StartLine);
                        _resChain.Add(t_CheckForDbItem);
                    }
                }
            }
        }
        finally { }
    }
    #endregion Delete

    #region Drop Table
    public override void Visit(DropTableStatement node)
    {
        try
        {
            if (SelmeTroEdPlusSettings.GetInstance().CheckForDropTable)
            {
                if (SelmeTroEdPlusSettings.GetInstance().IgnoreTempTables)
                {
                    // Skipped only when every dropped object is a temp table; DROP TABLE #a, b is
                    // still reported.
                    if (node.Objects.All(n => n.BaseIdentifier.Value.StartsWith("#")))
                    {
                        return;
                    }
                }

                var t_CheckForDbItem = CreateItem(node, StartLine);
                _resChain.Add(t_CheckForDbItem);
            }
        }
        finally { }
    }
    #endregion Drop Table

    #region Drop Database
    public override void Visit(DropDatabaseStatement node)
    {
        try
        {
            // Gated by the same CheckForDropTable setting as DROP TABLE, and it has no temp-table
            // exemption.
            if (SelmeTroEdPlusSettings.GetInstance().CheckForDropTable)
            {
                var t_CheckForDbItem = CreateItem(node, StartLine);
                _resChain.Add(t_CheckForDbItem);
            }
        }
        finally { }
    }
    #endregion Drop Database

    #region Helpers
    /// <summary>
    /// Tables are recognised by the # prefix of their base name, and table variables by the "@#"
    /// prefix of the variable name. Any other reference type, such as a join, counts as not
    /// temporary.
    /// </summary>
    private bool IsTempTableReference(TableReference node)
    {
        if (node is NamedTableReference)
        {
            return (node as NamedTableReference).SchemaObject.BaseIdentifier.Value.StartsWith("#");
        }
        else if (node is VariableTableReference)
        {
            return (node as VariableTableReference).Variable.Name.StartsWith("@#");
        }
        else
        {
            return false;
        }
    }

    private LoggedEntry CreateItem(TSqlStatement node, int visitComment)
    {
        var t_CheckForDbItem = new LoggedEntry() { Name = "CheckForDb" };
        // The label is the statement's own tokens, taken by index from the whole script's token
        // stream, from its first to its last token inclusive.
        var t_TableClauses = node.ScriptTokenStream.Skip(node.FirstTokenIndex).Take(node.LastTokenIndex - node.FirstTokenIndex + 1);
        // Carriage returns become spaces, so a CRLF line break leaves a space followed by a
        // newline in the label.
        t_CheckForDbItem.Label = string.Join("", t_TableClauses.Select(s => s.Text.Replace('\r', ' ')).ToList());
        t_CheckForDbItem.Level = node.StartOffset;
        t_CheckForDbItem.Tag = string.Format("{0}:{1}", node.StartLine + visitComment, node.StartColumn);

        if (node is DeleteStatement)
        {
            t_CheckForDbItem.Name = "Delete";
        }
        else if (node is TruncateTableStatement)
        {
            t_CheckForDbItem.Name = "Truncate";
        }
        else if (node is UpdateStatement)
        {
            t_CheckForDbItem.Name = "Update";
        }
        else if (node is DropTableStatement)
        {
            t_CheckForDbItem.Name = "DropTable";
        }
        else if (node is DropDatabaseStatement)
        {
            t_CheckForDbItem.Name = "DropDatabase";
        }
        else if (node is TransactionStatement)
        {
            t_CheckForDbItem.Name = "Transaction";
            // The first-seen BEGIN or SAVE matches here, since both derive from
            // TransactionStatement. The token text is replaced by a fixed message.
            t_CheckForDbItem.Label = "Unclosed transaction?";
        }

        return t_CheckForDbItem;
    }
    #endregion
}
