/*
 * Builds INSERT script text from a data reader in batches, reporting progress and honouring
 * cancellation through a shared worker object, then delivers the worker's output text. DoWork
 * reports starting progress and hands off to GenerateScript. GenerateInserts writes one batch: an
 * optional transaction wrapper, an INSERT INTO header with the column list, then one VALUES tuple
 * or SELECT ... UNION ALL row per record. AppendText later sends worker.Output either into the
 * editor or to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.InsertStatements;

internal sealed partial class InsertScriptGenerator : StatementWriter
{
    private class ScriptJobOptions
    {
        public string Server;
        public string Database;
        public UIConnectionInfo ConnectionInfo;
        public string UserName;
        public string Password;
        public string Schema;
        public string Text;
        public ulong Status;
        public bool IsCompleted;
        public List<C12ValueHolder> Items = new List<C12ValueHolder>();
    };

    private bool DoWork(Triple worker)
    {
        worker.ReportProgress(1);

        worker.ReportProgress(ConstantLookup.GetInt(63));

        GenerateScript(worker);

        return true;
    }


    private bool AppendText(Triple worker)
    {
        if (worker.Output == null)
            return false;

        // A bufferCount of 3 inserts into the editor with tracing switched off, and the finally
        // block turns it back on even if the insert throws; 4 goes to the clipboard; any other
        // value writes nothing but still returns true.
        if (bufferCount == 3)
        {
            try
            {
                Tracing.Current.SetEnabled(false, false);
                InsertText(worker.Output.ToString());
            }
            finally
            {
                Tracing.Current.SetEnabled(true, false);
            }
        }
        else if (bufferCount == 4)
        {
            Clipboard.SetText(worker.Output.ToString(), TextDataFormat.UnicodeText);
            MessageBox.Show("Inserts should be copied to clipboard", "Insert Statements", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return true;
    }


    private bool GenerateInserts(DbDataReader dataReader, TextWriter outWriter, NameBuffer names, ulong batchSize, ulong batchNumber, Triple worker)
    {
        if (InsertStatementsSettings.Instance.WrapInTransaction)
            WriteLine("BEGIN TRANSACTION", outWriter);

        WriteLine("INSERT INTO " + names.GetLabel() + "(" + names.JoinNames() + ")", outWriter);

        // batchNumber counts from 1, so the count starts at rows emitted by earlier batches:
        // batchSize 100 and batchNumber 3 start it at 200.
        ulong insertRecordsCount = batchSize * (batchNumber - 1);

        if (InsertStatementsSettings.Instance.UseValuesInsteadOfUnionALL)
            WriteText("VALUES ", outWriter);

        // The reader must already sit on a row; each pass writes the current row, then advances
        // with Read.
        for (ulong currentLen = 0; currentLen < batchSize; currentLen++)
        {
            if (InsertStatementsSettings.Instance.UseValuesInsteadOfUnionALL)
                WriteText("(", outWriter);
            else
                WriteText("SELECT ", outWriter);

            GenerateInsert(dataReader, outWriter);

            insertRecordsCount++;

            // Status and progress are refreshed only every ConstantLookup.GetInt(63) rows.
            if (insertRecordsCount % (ulong)ConstantLookup.GetInt(63) == 0)
            {
                worker.Status = "TableName " + insertRecordsCount.ToString();
                worker.ReportProgress(worker.ProgressKind);
            }


            // On the last record the tuple is closed and the reader is closed, and the break skips
            // the separator, so no trailing comma or UNION ALL appears.
            if (!dataReader.Read())
            {
                if (InsertStatementsSettings.Instance.UseValuesInsteadOfUnionALL)
                    WriteLine(")", outWriter);
                else
                    WriteLine("", outWriter);

                dataReader.Close();
                break;
            }
            // With batchSize 3, rows 0 and 1 end with "),", row 2 with ")".
            if (InsertStatementsSettings.Instance.UseValuesInsteadOfUnionALL)
                WriteLine(currentLen < batchSize - 1 ? ")," : ")", outWriter);
            else
                WriteLine(currentLen < batchSize - 1 ? " UNION ALL" : "", outWriter);

            //if command is cancelled, return
            if (worker.CancellationPending)
                return false;

        } //end for

        // A cancellation inside the loop returns before this, so no COMMIT is written for that
        // batch.
        if (InsertStatementsSettings.Instance.WrapInTransaction)
            WriteLine("COMMIT TRANSACTION", outWriter);

        if (InsertStatementsSettings.Instance.NotifyClientAfterBatchEnd)
            WriteLine("PRINT '<<" + names.GetLabel() + ">> inserting data, wait for > COMPLETE! - " + batchNumber.ToString() + " << messages, data inserted.'", outWriter);

        if (InsertStatementsSettings.Instance.AddGO)
            WriteLine("GO" + Environment.NewLine, outWriter);

        //if command is cancelled, return
        if (worker.CancellationPending)
            return false;

        worker.Status = "TableName " + insertRecordsCount.ToString();

        return true;
    }
}
