using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using Smo = Microsoft.SqlServer.Management.Smo;
using SSMSToolsPackFeatures.Properties;
using System.Linq;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using SSMSToolsPackFeatures.InsertStatements;

internal sealed partial class GridExportCommand : FormatterBase
{
    /// <summary>
    /// Worker step that reads the row cap from worker.e, walks every grid in order into one shared
    /// buffer, and on success puts that buffer back into worker.e; it returns false if worker.e is
    /// null or cancellation is seen before a grid.
    /// </summary>
    [MethodInternal.BusyIndicator]
    private bool CopyAsInsertStatementsResults(Couple worker)
    {
        var resultsText = (StringBuilder)null;
        int processed;
        long allRowsProcessed = 0;

        if (worker.e == null)
            return false;

        // On entry worker.e holds the row cap as a boxed value, cast here to long.
        long maximumRowsInSet = (long)worker.e;

        resultsText = new StringBuilder();

        for (processed = 0; processed < GridControls.Count;)
        {
            if (worker.CancellationPending)
                return false;

            GridControl gridControl = GridControls[processed];
            // Grid numbers start at one; allRowsProcessed is the row total of earlier grids, so
            // grids of 10 and 5 rows receive 0 and then 10.
            iterateThroughDataTable(gridControl, processed + 1, resultsText, worker, allRowsProcessed, maximumRowsInSet);

            allRowsProcessed += gridControl.GridStorage.NumRows();
            processed++;
        }

        worker.ReportProgress(100);

        // Replacing the cap with the text hands the result to the completion step.
        worker.e = resultsText;
        return true;
    }

    /// <summary>
    /// Completion step that sends worker.e's text to the active document or the clipboard according
    /// to Offset, then resets Offset and clears GridControls; any other Offset value only resets.
    /// </summary>
    [MethodInternal.BusyIndicator]
    private bool CompleteCopyAsInsertStatements(Couple worker)
    {
        if (worker.e == null)
            return false;

        if (Offset == ResourceTables.IntAt(18))
            InsertIntoActiveDocument(worker.e.ToString());
        else if (Offset == ResourceTables.IntAt(19))
        {
            Clipboard.SetText(worker.e.ToString(), TextDataFormat.UnicodeText);
            MessageBox.Show(StringLookup.fg(50699), StringLookup.fg(50867), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        Offset = 0;
        GridControls.Clear();
        return true;
    }
}

internal sealed partial class InsertStatementsCopier : FormatterBase
{
    /// <summary>
    /// Stops if the feature is disabled; otherwise it records the action in Offset, refreshes the
    /// provider, takes its grid list and converts only the focused grid.
    /// </summary>
    [MethodInvocation.IsDebuggerInvokeEM]
    public override void DocumentAccess(int gridAction)
    {
        if (!SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.a().Enabled)
        {
            MessageBox.Show("The Insert Statement feature is disabled.\r\n Please enable InsertStatement feature in Settings section in add/remove interface to have the InsertStatement copier ", "Insert Statements disabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        Offset = gridAction;
        ActiveDocumentProvider.z.a();
        GridControls = ActiveDocumentProvider.z.c.f.c;
        // With several focused grids the first is used; with none, nothing happens.
        GridControl gridControl = (GridControl)GridControls.Where(c => c.Focused).FirstOrDefault();

        if (gridControl != null)
        {
            var query = InterrogateGrid(gridControl);
            UpdateContent(query);
        }
    }

    [MethodInvocation.IsDebuggerInvokeEM]
    private void UpdateContent(string query)
    {
        // This uses the same action switch as the completion step, with fixed message text.
        if (Offset == ResourceTables.IntAt(18))
            InsertIntoActiveDocument(query);
        else if (Offset == ResourceTables.IntAt(19))
        {
            Clipboard.SetText(query, TextDataFormat.UnicodeText);
            MessageBox.Show("The query has been copied to your clipboard", "Copy as Insert Statement", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
