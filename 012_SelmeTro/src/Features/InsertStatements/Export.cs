/*
 * Exports table rows as generated SQL text, and delivers the result. RunWithProgress wraps the
 * worker's run with two progress reports. WriteToFile turns rows from an open data reader into one
 * batch of statements in a text writer: an optional transaction wrapper, a header, one statement
 * piece per row with separators, then optional trailer and GO lines. InsertStatementsSettings are
 * read again at every check, so each batch follows the current settings. DeliverResult then sends
 * the finished text to the editor or the clipboard, depending on exportMode. ExportRequest groups
 * the inputs of one export.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.InsertStatements;

internal sealed partial class RowExporter : ScriptWriterBase
{
    #region Methods
    /// <summary>
    /// Reports progress 1 before the work and a fixed table value after it, and always returns
    /// true.
    /// </summary>
    private bool RunWithProgress(SelmeTroTriple worker)
    {
        worker.ReportProgress(1);
        c(worker);
        worker.ReportProgress(EmbeddedDataReader.GetInt(66));
        return true;
    }

    /// <summary>
    /// Returns false only when there is nothing to deliver. Modes other than 3 and 4 deliver
    /// nothing but still return true.
    /// </summary>
    private bool DeliverResult(SelmeTroTriple worker)
    {
        if (worker.f == null)
        {
            return false;
        }
        if (exportMode == 3)
        {
            try
            {
                // Redraw is turned off during the insert, and the finally block turns it back on
                // even if the insert throws.
                EditorContext.EditorRedrawGuard.e(false, false);
                InsertText(worker.f.ToString());
            }
            finally
            {
                EditorContext.EditorRedrawGuard.e(true, false);
            }
        }
        else if (exportMode == 4)
        {
            // Copies the text as Unicode and then shows a confirmation box.
            Clipboard.SetText(worker.f.ToString(), TextDataFormat.UnicodeText);
            MessageBox.Show(StringLookup.fh(63611), StringLookup.fh(63545), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        return true;
    }

    /// <summary>
    /// Writes generated t-sql statement to stream or text-writer.
    /// </summary>
    /// <param name="r">The data reader.</param>
    /// <param name="sw">The text writer.</param>
    /// <param name="source">The source of the target table names.</param>
    /// <param name="batchSize">The number of rows written per batch.</param>
    /// <param name="batchNumber">The number of the current batch.</param>
    /// <param name="worker">The reporting worker.</param>
    /// <returns>Returns false when the work was cancelled, otherwise true.</returns>
    private bool WriteToFile(DbDataReader r, TextWriter sw, TagCollector source, ulong batchSize, ulong batchNumber, SelmeTroTriple worker)
    {
        // The reader must already be on a row, because the first row is written before Read is
        // called.
        if (InsertStatementsSettings.GetInstance().WrapInTransaction)
        {
            this.WriteLineAndFlush(StringLookup.fh(51139), sw);
        }
        this.WriteLineAndFlush(string.Concat(new string[] { StringLookup.fh(51158), source.GetTitle(), StringLookup.fh(51107), source.GetTagsText(), StringLookup.fh(51109) }), sw);
        // The running count continues from earlier batches, since batchNumber counts from 1. For
        // example, batch 3 of 100 rows starts the count at 200.
        ulong affectectRowsTotalCount = batchSize * (batchNumber - 1);
        if (InsertStatementsSettings.GetInstance().UseValuesInsteadOfUnionALL)
        {
            this.WriteAndFlush(StringLookup.fh(51111), sw);
        }
        for (ulong i = 0; i < batchSize; i++)
        {
            if (InsertStatementsSettings.GetInstance().UseValuesInsteadOfUnionALL)
            {
                this.WriteAndFlush(StringLookup.fh(51107), sw);
            }
            else
            {
                this.WriteAndFlush(StringLookup.fh(51119), sw);
            }
            g(r, sw);
            affectectRowsTotalCount += (ulong)1;
            // Progress is reported only on multiples of a fixed table value, not on every row.
            if ((affectectRowsTotalCount % (ulong)EmbeddedDataReader.GetInt(66)) == 0)
            {
                worker.g = StringLookup.fh(51127) + affectectRowsTotalCount.ToString();
                worker.ReportProgress(worker.i);
            }
            // When the reader runs out, the batch's closing text is written and the reader is
            // closed. The footer below still runs.
            if (!r.Read())
            {
                if (InsertStatementsSettings.GetInstance().UseValuesInsteadOfUnionALL)
                {
                    this.WriteLineAndFlush(StringLookup.fh(51109), sw);
                }
                else
                {
                    this.WriteLineAndFlush("", sw);
                }

                r.Close();
                break;
            }
            if (InsertStatementsSettings.GetInstance().UseValuesInsteadOfUnionALL)
            {
                // Every row except the last in the batch gets a separator. The last one gets the
                // closing text in VALUES mode, or an empty line otherwise.
                this.WriteLineAndFlush(i < (batchSize - 1) ? StringLookup.fh(51080) : StringLookup.fh(51109), sw);
            }
            else
            {
                this.WriteLineAndFlush(i < (batchSize - 1) ? StringLookup.fh(51083) : "", sw);
            }
            // Cancelling in the middle of a batch returns at once, so the transaction and GO lines
            // are not written.
            if (worker.CancellationPending)
            {
                return false;
            }
        }
        if (InsertStatementsSettings.GetInstance().WrapInTransaction)
        {
            this.WriteLineAndFlush(StringLookup.fh(51094), sw);
        }
        if (InsertStatementsSettings.GetInstance().NotifyClientAfterBatchEnd)
        {
            this.WriteLineAndFlush(string.Concat(new string[] { StringLookup.fh(51102), source.GetTitle(), StringLookup.fh(51052), batchNumber.ToString(), StringLookup.fh(51069) }), sw);
        }

        if (InsertStatementsSettings.GetInstance().AddGO)
        {
            this.WriteLineAndFlush(StringLookup.fh(51038) + Environment.NewLine, sw);
        }

        if (worker.CancellationPending)
        {
            return false;
        }
        worker.g = StringLookup.fh(51127) + affectectRowsTotalCount.ToString();
        return true;
    }
    #endregion

    /// <summary>
    /// Holds the inputs of one export: the source, the query and filter text, the row count, and
    /// the column states.
    /// </summary>
    private class ExportRequest
    {
        public string DatabaseName;
        public string TableName;
        public UIConnectionInfo ServerConnection;
        public string Query;
        public string Filter;
        public string SelectedText;
        public string Label;
        public ulong RowCount;
        public bool HasIdentity;
        public List<StatementState> Columns = new List<StatementState>();
    }
}
