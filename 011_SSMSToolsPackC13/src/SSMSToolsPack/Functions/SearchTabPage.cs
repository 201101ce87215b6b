/*
 * Builds a search over the result grids of the active document and reports its matches through a
 * search dialog. ShowSearchDialog opens a C13SearchDialog and subscribes this page to its events.
 * OnSearchStarted then checks grid sizes, runs the search and stores the matches in foundCells.
 * OnDialogClosed runs when that dialog closes. Every member wraps its body in the same tracing
 * pattern: OnEntry, then OnException, whose FlowBehavior decides whether to swallow, replace or
 * rethrow an error, and OnExit in a finally block.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.CommandBars;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.Search;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[ComVisible(false)]
public partial class SearchTabPage : CaptureBase
{
    private CommandBarButton searchButton;

    /// <summary>
    /// Matches from the last search as handle and cell-block pairs. It is null until a search
    /// completes and is reset to null whenever a new search starts.
    /// </summary>
    private IList<KeyValuePair<IntPtr, BlockOfCells>> foundCells;
    /// <summary>
    /// Reset to 0 at the start of every search.
    /// </summary>
    private int currentMatch;


    // Methods
    static SearchTabPage()
    {
        // Bootstrap runs before OnEntry so the aspect is ready before the first hook call.
        TraceAspectsFour.Bootstrap();
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        TraceAspectsFour.EventHandlerAspect01.OnEntry(executionArgs);
        try
        {
            // Sets the "DestinationTableName" context entry to an empty string once, the first
            // time the type is used.
            SearchTabPageSettings.a().Context["DestinationTableName"] = "";
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            TraceAspectsFour.EventHandlerAspect01.OnException(executionArgs);
            // Continue and Return both end the constructor without rethrowing. ThrowException
            // throws the exception the aspect left in the arguments, and any other value rethrows
            // the original with its stack trace.
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TraceAspectsFour.EventHandlerAspect01.OnExit(executionArgs);
        }
    }

    // Properties
    public override ApplicationSettingsBase Settings
    {
        get
        {
            // Stays null if an error is swallowed under Continue.
            ApplicationSettingsBase settings = null;
            MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
            TraceAspectsFour.EventHandlerAspect03.OnEntry(executionArgs);
            try
            {
                settings = SearchTabPageSettings.a();
            }
            catch (Exception exception)
            {
                executionArgs.Exception = exception;
                TraceAspectsFour.EventHandlerAspect03.OnException(executionArgs);
                switch (executionArgs.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                        executionArgs.Exception = null;
                        break;
                    case FlowBehavior.Return:
                        executionArgs.Exception = null;
                        // Under Return, the aspect's ReturnValue becomes the property's result, so
                        // it must be an ApplicationSettingsBase or this cast throws.
                        settings = (ApplicationSettingsBase)executionArgs.ReturnValue;
                        break;
                    case FlowBehavior.ThrowException:
                        throw executionArgs.Exception;
                    default:
                        throw;
                }
            }
            finally
            {
                TraceAspectsFour.EventHandlerAspect03.OnExit(executionArgs);
            }
            return settings;
        }
    }


    // Methods
    private bool ShowSearchDialog()
    {
        bool result = false;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        TraceAspectsFour.EventHandlerAspect05.OnEntry(executionArgs);
        try
        {
            // With no active document nothing is shown and the method returns false.
            if ((this.b.q.ActiveDocument != null))
            {
                C13SearchDialog dialog = new C13SearchDialog();
                // The handlers are attached before Show so events raised as soon as the dialog
                // opens still reach this page.
                dialog.AddSearchStarted(new EventHandler(this.OnSearchStarted));
                dialog.AddResultsDismissed(new EventHandler(this.OnResultsDismissed));
                dialog.AddSearchCancelled(new EventHandler(this.OnSearchCancelled));
                dialog.Show(Explorer.e);
                result = true;
            }
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            TraceAspectsFour.EventHandlerAspect05.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    executionArgs.Exception = null;
                    break;
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    // Under Return, the aspect supplies the bool result and it must not be null.
                    result = (bool)executionArgs.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TraceAspectsFour.EventHandlerAspect05.OnExit(executionArgs);
        }
        return result;
    }

    private void OnSearchStarted(object sender, EventArgs e)
    {
        Arguments<object, EventArgs> arguments = new Arguments<object, EventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        TraceAspectsFour.EventHandlerAspect08.OnEntry(executionArgs);
        try
        {
            CellFilter filter;
            filter = new CellFilter();
            // Clearing the previous results first means an aborted or failed search leaves no
            // stale matches behind.
            this.foundCells = null;
            this.currentMatch = 0;
            this.b.ad.a();
            // The search runs only when both links in this chain exist. Otherwise the handler
            // returns quietly with foundCells still null.
            if (((this.b.ad.c != null) && (this.b.ad.c.e != null)))
            {
                filter.visitCount = 0;
                // Any stops at the first grid that IsLargeGrid reports as large, so visitCount
                // holds the number of grids checked up to and including that one.
                if (this.b.ad.c.e.c.Any<GridControl>(new Func<GridControl, bool>(filter.IsLargeGrid)))
                {
                    string message = string.Concat(new string[]
                    {
                        "You have ",
                        filter.visitCount.ToString(),
                        " cells selected that will be searched. This could take some time. Do you wish to abort?",
                        Environment.NewLine,
                        "If you are searching over a dozen rows for more than a dozen columns, change your preferences to skip right away."
                    });
                    // Answering Yes aborts before the wait cursor is set or the button is
                    // disabled. The finally block still calls OnExit.
                    if ((MessageBox.Show(message, "Search", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                    {
                        return;
                    }
                }
                Cursor.Current = Cursors.WaitCursor;
                // DoEvents lets the wait cursor appear before the search blocks the UI thread.
                Application.DoEvents();
                C13SearchDialog dialog = sender as C13SearchDialog;
                dialog.SetButtonEnabled(false);
                // Every started search adds another subscription, so on close OnDialogClosed runs
                // once per search started from this dialog.
                dialog.FormClosed += new FormClosedEventHandler(this.OnDialogClosed);
                // The text, search type and two dialog options all come from the dialog that
                // raised the event.
                this.foundCells = this.b.ad.c.e.Search(dialog.GetSearchText(), dialog.GetSearchType(), dialog.i(), dialog.IsPersistChecked());
                dialog.SetMatchCount(this.foundCells.Count);
                if ((this.foundCells.Count == 0))
                {
                    // The match index is 1-based: it is 1 for the first of n matches and 0 when
                    // there are none.
                    dialog.SetMatchIndex(0);
                }
                else
                {
                    dialog.SetMatchIndex(1);
                }
                // The button is re-enabled and the cursor restored only after a search completes
                // without an error.
                dialog.FocusSearchBox();
                dialog.SetButtonEnabled(true);
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
            }
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            TraceAspectsFour.EventHandlerAspect08.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TraceAspectsFour.EventHandlerAspect08.OnExit(executionArgs);
        }
    }

    private void OnDialogClosed(object sender, FormClosedEventArgs e)
    {
        Arguments<object, FormClosedEventArgs> arguments = new Arguments<object, FormClosedEventArgs>();
        arguments.Arg0 = sender;
        arguments.Arg1 = e;
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, arguments);
        TraceAspectsFour.EventHandlerAspect09.OnEntry(executionArgs);
        try
        {
            try
            {
                // The inner catch swallows any exception from these checks or the call. Closing
                // the dialog therefore never reaches the aspect's OnException.
                if (((this.b.ad.c != null) && (this.b.ad.c.e != null)))
                {
                    this.b.ad.c.e.b();
                }
            }
            catch
            {
            }
        }
        catch (Exception exception)
        {
            executionArgs.Exception = exception;
            TraceAspectsFour.EventHandlerAspect09.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TraceAspectsFour.EventHandlerAspect09.OnExit(executionArgs);
        }
    }


    // Nested Types
    private sealed class CellFilter
    {
        // Methods
        internal bool IsLargeGrid(GridControl grid)
        {
            // A grid is large when its rows times columns, less one column, exceeds 100. For
            // example, 10 rows and 12 columns give 10×11=110, which is large, while 10 rows and 11
            // columns give 10×10=100, which is not.
            bool isLarge = (grid.GridStorage.NumRows() * (grid.ColumnsNumber - 1)) > 100;
            // The count is kept even when the result is false, so it counts grids visited, not
            // large grids.
            this.visitCount++;
            return isLarge;
        }

        // Fields
        public int visitCount;
    }
}
