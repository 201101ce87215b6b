/*
 * Builds a script from the focused results grid and delivers it, unless the default settings have
 * the feature disabled, in which case only a message is shown. Prepare stores the command id in
 * bufferCount, refreshes the active window, gathers its grids, and calls BuildScript and then
 * Output. Output compares bufferCount with two TableAccessor values. One inserts the script at the
 * editor selection, and the other puts it on the clipboard as Unicode text and confirms with a
 * message.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using SSMSToolsPackFeatures.InsertStatements;
using System.ComponentModel.Design;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

internal sealed partial class InsertStatementsCommand : SqlLiteralFormatterBase
{
    public override void Prepare(int commandId)
    {
        if (!InsertStatementsSettings.GetDefault().Enabled)
        {
            MessageBox.Show(StringConstants.InsertStatementsDisabledMessage, StringConstants.InsertStatementsCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        bufferCount = commandId;
        ConnectionScope.ActiveWindow.Refresh();
        GridControls = ConnectionScope.ActiveWindow.ResultsPane.GridContainer.GridControls;
        // If no grid is focused, there is no script and no message, and the command just returns.
        GridControl focusedGrid = GridControls.Where(grid => grid.Focused).FirstOrDefault();
        if (focusedGrid == null)
        {
            return;
        }

        string script = this.BuildScript(focusedGrid);
        this.Output(script);
    }

    private void Output(string script)
    {
        if (bufferCount == TableAccessor.IntAt(8))
        {
            try
            {
                // Updates are paused for the insertion and restored in finally, so a failure
                // inside InsertAtSelection still re-enables the editor.
                ConnectionScope.Editor.EnableUpdates(false, false);
                InsertAtSelection(script);
            }
            finally
            {
                ConnectionScope.Editor.EnableUpdates(true, false);
            }
        }
        else if (bufferCount == TableAccessor.IntAt(7))
        {
            Clipboard.SetText(script, TextDataFormat.UnicodeText);
            MessageBox.Show(StringConstants.InsertStatementsCopiedMessage, StringConstants.InsertStatementsCopiedCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
