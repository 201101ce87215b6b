/*
 * Turns the result grids into insert statements and then delivers the text. GenerateInserts reads
 * a long from progress.Payload and walks every grid in GridControls, passing each one to
 * AppendGridInserts with a running row total. When the loop completes without cancellation, it
 * replaces Payload with the filled StringBuilder. CompleteExport must run after that: it takes
 * Payload's text and, depending on bufferCount, inserts it at the editor selection or copies it to
 * the clipboard. It then resets bufferCount and clears GridControls. Both methods report entry,
 * exceptions and exit to a PostSharp trace aspect.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.Text;
using System.Windows.Forms;

internal sealed partial class GridExportWorker : SqlLiteralFormatterBase
{
    [DebuggerAspectGeneratedCode]
    static GridExportWorker()
    {
        // Touching ThetaTraceBindings makes its type initialization run before the traced methods
        // below read its ThetaTrace fields.
        ThetaTraceBindings.Noop();
    }

    private bool GenerateInserts(ExportProgress progress)
    {
        bool result = TableAccessor.IntAt(0) > 0;
        StringBuilder statements;
        long totalRows;
        long maxRows;
        int gridIndex;
        Arguments<ExportProgress> arguments = new Arguments<ExportProgress>();
        arguments.Arg0 = progress;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        ThetaTraceBindings.ThetaTrace3.OnEntry(executionArgs);
        try
        {
            // With no Payload, this returns before touching Payload, so CompleteExport's own null
            // check also ends early; the finally block still calls OnExit.
            if (progress.Payload == null)
                return TableAccessor.IntAt(0) > 0;
            // Payload must hold a boxed long here, since unboxing any other type throws
            // InvalidCastException, which is handed to OnException.
            maxRows = (long)progress.Payload;
            statements = new StringBuilder();
            gridIndex = TableAccessor.IntAt(0);
            totalRows = TableAccessor.IntAt(0);
            for (; gridIndex < GridControls.Count; gridIndex += TableAccessor.IntAt(1))
            {
                // Cancellation is checked once per grid, and returning here leaves the partly
                // filled builder unassigned, so Payload keeps its original value.
                if (progress.CancellationPending)
                    return TableAccessor.IntAt(0) > 0;
                GridControl grid = GridControls[gridIndex];
                // The total grows before each grid is appended, so with grids of 10 and 5 rows the
                // first call gets the starting value plus 10 and the second the starting value
                // plus 15.
                totalRows += grid.GridStorage.NumRows();
                this.AppendGridInserts(grid, gridIndex + TableAccessor.IntAt(1), statements, progress, totalRows, maxRows);
            }
            progress.ReportProgress(TableAccessor.IntAt(63));
            // From here on Payload holds the StringBuilder rather than the number; CompleteExport
            // reads it back through ToString.
            progress.Payload = statements;
            result = TableAccessor.IntAt(1) > 0;
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            ThetaTraceBindings.ThetaTrace3.OnException(executionArgs);
            // Continue and Return swallow the exception, and Return also takes the aspect's
            // ReturnValue as the result, which must unbox to bool.
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    executionArgs.Exception = null;
                    break;
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    result = (bool)executionArgs.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    // Throwing the stored object can raise a replacement exception chosen by the
                    // aspect, whereas the plain throw below rethrows the original with its stack
                    // trace.
                    throw executionArgs.Exception;
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                default:
                    throw;
            }
        }
        finally
        {
            ThetaTraceBindings.ThetaTrace3.OnExit(executionArgs);
        }
        return result;
    }

    private bool CompleteExport(ExportProgress progress)
    {
        bool result = TableAccessor.IntAt(0) > 0;
        Arguments<ExportProgress> arguments = new Arguments<ExportProgress>();
        arguments.Arg0 = progress;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        ThetaTraceBindings.ThetaTrace4.OnEntry(executionArgs);
        try
        {
            try
            {
                if (progress.Payload == null)
                    return TableAccessor.IntAt(0) > 0;
                // bufferCount picks the delivery target, and a value matching neither branch skips
                // delivery but still reaches the reset below.
                if (bufferCount == TableAccessor.IntAt(8))
                {
                    try
                    {
                        // Edit state is switched around the insertion, and the finally block
                        // switches it back even if InsertAtSelection throws.
                        ConnectionScope.Editor.SetEditState(TableAccessor.IntAt(0) > 0, TableAccessor.IntAt(0) > 0);
                        InsertAtSelection(progress.Payload.ToString());
                    }
                    finally
                    {
                        ConnectionScope.Editor.SetEditState(TableAccessor.IntAt(1) > 0, TableAccessor.IntAt(0) > 0);
                    }
                }
                else if (bufferCount == TableAccessor.IntAt(7))
                {
                    Clipboard.SetText(progress.Payload.ToString(), TextDataFormat.UnicodeText);
                    MessageBox.Show(StringTable.GetString(43972), StringTable.GetString(43788), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Resetting bufferCount and clearing the grid list means a later GenerateInserts
                // loop walks nothing until the list is filled again.
                bufferCount = TableAccessor.IntAt(0);
                GridControls.Clear();
                result = TableAccessor.IntAt(1) > 0;
            }
            catch (Exception exception)
            {
                executionArgs.Exception = exception;
                ThetaTraceBindings.ThetaTrace4.OnException(executionArgs);
                switch (executionArgs.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                        executionArgs.Exception = null;
                        break;
                    case FlowBehavior.Return:
                        executionArgs.Exception = null;
                        result = (bool)executionArgs.ReturnValue;
                        break;
                    case FlowBehavior.ThrowException:
                        throw executionArgs.Exception;
                    case FlowBehavior.RethrowException:
                    case FlowBehavior.Default:
                    default:
                        throw;
                }
            }
        }
        finally
        {
            ThetaTraceBindings.ThetaTrace4.OnExit(executionArgs);
        }
        return result;
    }
}
