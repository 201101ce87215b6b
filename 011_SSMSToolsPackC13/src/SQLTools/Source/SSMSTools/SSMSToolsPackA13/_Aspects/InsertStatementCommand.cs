/*
 * Generates insert statements for the result grid that has focus and delivers them right away.
 * Prepare first checks a setting, and on a match it shows a message and stops. Otherwise it stores
 * the mode in bufferCount, refreshes the results and takes the results window's grid list into
 * GridControls. It then builds statements for the first focused grid and passes them to
 * DeliverStatements. That method inserts the text at the editor selection or copies it to the
 * clipboard according to bufferCount. Each method reports entry, exceptions and exit to a
 * PostSharp trace aspect.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.InsertStatements;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class InsertStatementCommand : SqlLiteralFormatterBase
{
    [DebuggerAspectGeneratedCode]
    static InsertStatementCommand()
    {
        // Touching IotaTraceBindings makes its type initialization run before the traced methods
        // below read its IotaTrace fields.
        IotaTraceBindings.Noop();
    }

    public override void Prepare(int mode)
    {
        Arguments<int> arguments = new Arguments<int>();
        arguments.Arg0 = mode;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        IotaTraceBindings.IotaTrace2.OnEntry(executionArgs);
        try
        {
            // On a match, the method leaves before bufferCount or GridControls are changed, and
            // the finally block still calls OnExit.
            if (InsertStatementsSettings.GetDefault().Enabled == TableAccessor.IntAt(0) > 0)
            {
                MessageBox.Show(StringTable.GetString(43551), StringTable.GetString(43584), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // DeliverStatements reads bufferCount to choose its target, so the mode has to be
            // stored before it is called.
            bufferCount = mode;
            ConnectionScope.Results.Refresh();
            // The shared GridControls field is replaced by the container's list and stays assigned
            // after Prepare returns.
            GridControls = ConnectionScope.Results.Window.GridContainer.Grids;
            IList<GridControl> grids = GridControls;
            Func<GridControl, bool> isFocused = grid => grid.Focused;
            // When several grids report focus, only the first in list order is used, and when none
            // does, the method ends silently.
            GridControl focusedGrid = grids.Where(isFocused).FirstOrDefault();
            if (focusedGrid == null)
                return;
            string statements = this.GenerateInsertStatements(focusedGrid);
            this.DeliverStatements(statements);
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            IotaTraceBindings.IotaTrace2.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                // The method returns nothing, so Return is handled like Continue: the exception is
                // cleared and swallowed.
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                default:
                    throw;
            }
        }
        finally
        {
            IotaTraceBindings.IotaTrace2.OnExit(executionArgs);
        }
    }

    private void DeliverStatements(string statements)
    {
        Arguments<string> arguments = new Arguments<string>();
        arguments.Arg0 = statements;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        IotaTraceBindings.IotaTrace4.OnEntry(executionArgs);
        try
        {
            // A mode matching neither branch delivers nothing and shows no message.
            if (bufferCount == TableAccessor.IntAt(8))
            {
                try
                {
                    // The editor's edit state is switched for the insertion and restored in the
                    // finally block, even when insertion fails.
                    ConnectionScope.Editor.SetEditState(TableAccessor.IntAt(0) > 0, TableAccessor.IntAt(0) > 0);
                    InsertAtSelection(statements);
                }
                finally
                {
                    ConnectionScope.Editor.SetEditState(TableAccessor.IntAt(1) > 0, TableAccessor.IntAt(0) > 0);
                }
            }
            else if (bufferCount == TableAccessor.IntAt(7))
            {
                Clipboard.SetText(statements, TextDataFormat.UnicodeText);
                MessageBox.Show(StringTable.GetString(43635), StringTable.GetString(44458), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            IotaTraceBindings.IotaTrace4.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    break;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                case FlowBehavior.RethrowException:
                case FlowBehavior.Default:
                default:
                    throw;
            }
        }
        finally
        {
            IotaTraceBindings.IotaTrace4.OnExit(executionArgs);
        }
    }
}
