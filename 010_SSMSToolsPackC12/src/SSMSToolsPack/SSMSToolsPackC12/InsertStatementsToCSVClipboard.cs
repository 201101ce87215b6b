/*
 * Turns the focused query-results grid into insert statements and sends them to one of two
 * destinations chosen by the script type the caller passes in. ProcessValue checks the feature
 * setting, stores the script type in bufferCount, reloads GridControls from Tracing.ac and looks
 * for the grid that has focus. It then hands the generated text to WriteResultIntoTextWindow,
 * which reads bufferCount to pick the output.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

internal sealed partial class C12InsertStatementsCommand : SqlLiteralFormatter
{
    //
    //		Public methods
    //

    public override void ProcessValue(int ScriptType)
    {
        // When the setting is off, the user is told so and nothing is generated.
        if (!SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Instance.Enabled)
        {
            MessageBox.Show("Insert Statemets to CSV Clipboard feature is disabled by user.", "Insert Statemets to CSV Clipboard",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // This is stored before generation because WriteResultIntoTextWindow reads it later: 3
        // inserts text and 4 copies to the clipboard.
        bufferCount = ScriptType;

        // Find focused GridControl of the results
        Tracing.ac.a();

        GridControls = Tracing.ac.c.e.c;

        // If no grid has focus, the command ends quietly with no message.
        GridControl gridControl = GridControls.Where(a => a.Focused).FirstOrDefault();
        if (null == gridControl)
        {
            return;
        }

        // Generate the insert statements and write to the relevant text window.
        var insertStatements = GenerateInsertStatements(gridControl);
        WriteResultIntoTextWindow(insertStatements);
    }

    //
    //		Private methods
    //

    private void WriteResultIntoTextWindow(string insertStatements)
    {
        // Any script type other than 3 or 4 produces no output and no message.
        if (3 == bufferCount)
        {
            try
            {
                Tracing.ab.d(false, false);
                InsertText(insertStatements);
            }
            finally
            {
                // Because this call is in finally, it runs even if InsertText throws.
                Tracing.ab.d(true, false);
            }
        }
        else if (4 == bufferCount)
        {
            Clipboard.SetText(insertStatements, TextDataFormat.Text);

            MessageBox.Show("The Statements are in the Clipboard, You can Directly Paste them in the Editor.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
