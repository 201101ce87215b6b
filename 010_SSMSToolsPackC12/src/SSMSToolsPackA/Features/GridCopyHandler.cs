/*
 * Builds SQL statement text from every grid in GridControls as background work, then delivers it
 * according to the mode in bufferCount. BuildStatements reads a total row count from work.f and
 * replaces it with a StringBuilder holding the text, so it must run before SaveBackgroundResult,
 * which reads work.f back. SaveBackgroundResult then inserts or copies the text, resets
 * bufferCount and clears GridControls.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using System.Text;
using System.Windows.Forms;

internal sealed partial class GridCopyHandler : SqlLiteralFormatter
{
    private bool BuildStatements(Triple work)
    {
        if (work.f == null)
        {
            return false;
        }

        // work.f must hold a boxed long here, or the cast throws.
        long totalRows = (long)work.f;
        StringBuilder result = new StringBuilder();
        long rowsDone = 0;

        for (int iGrid = 0; iGrid < GridControls.Count; iGrid++)
        {
            if (work.CancellationPending)
            {
                // Returning here leaves work.f holding the row count, not text.
                return false;
            }

            GridControl grid = GridControls[iGrid];
            this.AppendGridStatements(grid, iGrid + 1, result, work, rowsDone, totalRows);
            // rowsDone is the offset for the next grid's progress; with grids of 10 and 5 rows,
            // the second starts at 10 of 15.
            rowsDone += grid.GridStorage.NumRows();
        }

        work.ReportProgress(ConstantLookup.GetInt(63));
        work.f = result;
        return true;
    }

    private bool SaveBackgroundResult(Triple work)
    {
        if (work.f == null)
        {
            return false;
        }

        if (bufferCount == 3)
        {
            // The finally makes the second Tracing.ab.d call run even if InsertText throws.
            try
            {
                Tracing.ab.d(false, false);
                base.InsertText(work.f.ToString());
            }
            finally
            {
                Tracing.ab.d(true, false);
            }
        }
        else if (bufferCount == 4)
        {
            Clipboard.SetText(work.f.ToString(), TextDataFormat.UnicodeText);
            MessageBox.Show(StringTable.fi(50882), StringTable.fi(50826), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Resetting here means later runs start without a stale mode or grid list.
        bufferCount = 0;
        GridControls.Clear();
        return true;
    }
}
