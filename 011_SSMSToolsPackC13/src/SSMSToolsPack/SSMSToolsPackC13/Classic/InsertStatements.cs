/*
 * Builds INSERT script text for table data and delivers it. DoTableWork runs the export between
 * two progress reports. processBatch writes one batch of reader rows as a single INSERT, using
 * either a VALUES list or a SELECT ... UNION ALL chain, and frames it with optional transaction,
 * PRINT and GO lines taken from the default settings. DeliverScript then sends the text held by
 * the worker to the editor selection or to the clipboard, chosen by bufferCount.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Data.Common;
using System.IO;
using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.InsertStatements;

#endregion

internal sealed partial class C13InsertScriptWriter : StatementWriterBase
{
    #region Methods

    private class ScriptJob
    {
        public string Server;
        public string TableName;
        public UIConnectionInfo ConnectionInfo;
        public string SchemaName;
        public string DatabaseName;
        public string UserName;
        public string ValueText;
        public ulong RowsWritten;
        public bool Completed;
        /// <summary>
        /// Initialised here, so a new job starts with an empty list rather than null.
        /// </summary>
        public List<TargetInfo> Items = new List<TargetInfo>();
    }

    private bool DoTableWork(ExportProgress worker)
    {
        // Progress is reported at 1 before the export and at 50 after it; this method always
        // returns true.
        worker.ReportProgress(1);

        C13ExportTable(worker);

        worker.ReportProgress(50);

        return true;
    }

    private bool DeliverScript(ExportProgress worker)
    {
        // With no script text there is nothing to deliver, so the method reports failure.
        if (worker.f == null)
        {
            return false;
        }

        if (bufferCount == 3)
        {
            try
            {
                ConnectionScope.ac.d(false, false);
                InsertAtSelection(worker.f.ToString());
            }
            finally
            {
                ConnectionScope.ac.d(true, false);
            }
        }

        // Any bufferCount other than 3 or 4 delivers nothing but still returns true.
        if (bufferCount == 4)
        {
            Clipboard.SetText(worker.f.ToString(), TextDataFormat.UnicodeText);
            MessageBox.Show(StringTable.fh(41007), StringTable.fh(41069), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return true;
    }

    private bool processBatch(DbDataReader exportDataReader,
                                TextWriter fileWriter,
                                LabelBatch data,
                                ulong batchSize,
                                ulong batch,
                                ExportProgress worker)
    {
        if (InsertStatementsSettings.GetDefault().WrapInTransaction)
        {
            WriteLineAndFlush("BEGIN TRANSACTION", fileWriter);
        }

        WriteLineAndFlush("INSERT INTO " + data.GetTitle() + "(" + data.JoinTags() + ")", fileWriter);

        // batch is one-based, so the row counter continues across batches: batchSize 100 and batch
        // 3 start it at 200.
        ulong batchRowNumber = batchSize * (batch - 1);

        if (InsertStatementsSettings.GetDefault().UseValuesInsteadOfUnionALL)
        {
            WriteAndFlush("VALUES", fileWriter);
        }

        // The reader must already be positioned on a row, since each pass writes the current row
        // before calling Read.
        for (ulong i = 0; i < batchSize; i++)
        {
            if (InsertStatementsSettings.GetDefault().UseValuesInsteadOfUnionALL)
            {
                WriteAndFlush( "(", fileWriter);
            }
            else
            {
                WriteAndFlush( "SELECT ", fileWriter);
            }

            WriteDataRow(exportDataReader, fileWriter);

            batchRowNumber++;

            // The counter is cumulative, so the status line updates at every 50th row overall
            // rather than every 50th row of this batch.
            if (batchRowNumber % 50 == 0)
            {
                worker.g = "Reported " + batchRowNumber.ToString();
                worker.ReportProgress(worker.i);
            }

            // When the reader runs out, the row is closed without a separator and the loop ends
            // early, but the closing statements below are still written.
            if (!exportDataReader.Read())
            {
                if (InsertStatementsSettings.GetDefault().UseValuesInsteadOfUnionALL)
                {
                    WriteLineAndFlush( ")", fileWriter);
                }
                else
                {
                    WriteLineAndFlush( "", fileWriter);
                }
                exportDataReader.Close();
                break;
            }
            else
            {
                if (InsertStatementsSettings.GetDefault().UseValuesInsteadOfUnionALL)
                {
                    // A separator follows every row except the batch's last, so no trailing comma
                    // or dangling UNION ALL is written.
                    WriteLineAndFlush( i < (batchSize - 1) ? "),\r\n" : ")", fileWriter);
                }
                else
                {
                    WriteLineAndFlush( i < (batchSize - 1) ? "\r\n UNION ALL " : "", fileWriter);
                }
                if (worker.CancellationPending)
                {
                    // Cancellation returns at once, before COMMIT, PRINT or GO are written.
                    return false;
                }
            }
        }

        if (InsertStatementsSettings.GetDefault().WrapInTransaction)
        {
            WriteLineAndFlush("COMMIT TRANSACTION", fileWriter);
        }

        if (InsertStatementsSettings.GetDefault().NotifyClientAfterBatchEnd)
        {
            // The message reports the batch number, not the number of rows.
            WriteLineAndFlush( String.Concat("PRINT '", data.GetTitle(), " ", batch.ToString(), " records populated'\r\n"),
                fileWriter);
        }

        if (InsertStatementsSettings.GetDefault().AddGO)
        {
            WriteLineAndFlush( "GO" + Environment.NewLine, fileWriter);
        }

        if (worker.CancellationPending)
        {
            return false;
        }

        worker.g = "Reported " + batchRowNumber.ToString();

        return true;
    }

    #endregion Methods
}
