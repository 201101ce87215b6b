/*
 * Generates insert text for the focused results grid and delivers it by mode. ProcessValue stops
 * early if the setting is off, stores the mode in bufferCount, refreshes GridControls and picks
 * the focused grid. SaveResult then reads bufferCount: 3 inserts the text through base.InsertText,
 * 4 copies it to the clipboard.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.InsertStatements;

internal sealed partial class ResultsCopyCommand : SqlLiteralFormatter
{

    #region Copy Missing Functionality

    public override void ProcessValue(int mode)
    {

        if (!SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.Instance.Enabled)
        {
            System.Windows.Forms.MessageBox.Show("Functionality is Disabled", "Copy Missing to SQL",
                   MessageBoxButtons.OK, MessageBoxIcon.Information);

            return;
        }

        // Kept in a field because SaveResult reads the mode from bufferCount, not from a
        // parameter.
        bufferCount = mode;

        Tracing.ac.a();

        GridControls = Tracing.ac.c.e.c;
        IList<GridControl> all_grids = GridControls;
        // FirstOrDefault yields null when no grid has focus, which makes the command end silently.
        GridControl grid = all_grids.Where(g => g.Focused).FirstOrDefault();

        if (grid == null)
        {
            return;
        }

        string sInsert = this.GenerateInsertFromGridData(grid);
        this.SaveResult(sInsert);
    }

    #endregion

    #region Generator

    private void SaveResult(String sValue)
    {
        // A mode other than 3 or 4 drops the generated text without any message.
        switch (bufferCount)
        {
            case 3:
                {
                    // The finally makes Tracing.ab.d(true, false) run even if InsertText throws.
                    try
                    {
                        Tracing.ab.d(false, false);
                        base.InsertText(sValue);
                    }
                    finally
                    {
                        Tracing.ab.d(true, false);
                    }
                    break;
                }

            case 4:
                {
                    System.Windows.Forms.Clipboard.SetText(sValue, System.Windows.Forms.TextDataFormat.UnicodeText);
                    MessageBox.Show("Copied to Clipboard", "Copy missing to SQL", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                }
        }
    }

    #endregion

}
