/*
 * When the feature is enabled, builds insert statements from the focused results grid control,
 * then inserts them into the editor or copies them to the clipboard. Mark stores the mode in a
 * field so ExecuteOrCopyToClipboard can pick the output after generation.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackB16;
using SSMSToolsPackFeatures.InsertStatements;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.Text.Editor;

internal sealed partial class SelmeTroInsertStatementsCommand : SqlValueFormatter
{
    public override void Mark(int mode)
    {
        try
        {
            var settings = InsertStatementsSettings.GetInstance();

            // When the setting is off, a message is shown and no grid is read.
            if (settings.Enabled == false)
            {
                MessageBox.Show(StringLookup.fh(52558), StringLookup.fh(52529), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            exportMode = mode;
            EditorContext.ResultsGridHost.a();

            gridControls = EditorContext.ResultsGridHost.c.e.c;

            // If no grid control has focus, nothing is generated or shown.
            var gridControl = gridControls.Where(cp => cp.Focused).FirstOrDefault();
            if (gridControl != null)
            {
                var content = GetGeneratedInsertStatements(gridControl);
                ExecuteOrCopyToClipboard(content);
            }
        }
        catch
        {
        }
    }

    void ExecuteOrCopyToClipboard(string content)
    {
        if (exportMode == ai.j)
        {
            try
            {
                // The paired call in finally runs even if InsertText throws.
                EditorContext.EditorRedrawGuard.e(false, false);
                base.InsertText(content);
            }
            finally
            {
                EditorContext.EditorRedrawGuard.e(true, false);
            }
        }
        else if (exportMode == ai.i)
        {
            // Any other mode value matches neither branch and produces no output.
            Clipboard.SetText(content, TextDataFormat.UnicodeText);
            MessageBox.Show(StringLookup.fh(52450), StringLookup.fh(52443),
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
