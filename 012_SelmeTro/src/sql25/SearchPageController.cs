/*
 * Drives a search over the query results grids from a modeless dialog. ShowSearchDialog opens the
 * dialog and wires its search and navigation events back here. OnSearch checks grid sizes, asks
 * the results pane for matching cells and reports the count and position to the dialog. Matches
 * are kept in searchResults with currentIndex. Closing the dialog clears the pane's highlights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SSMSToolsPackFeatures.Search;
using System.Configuration;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.SqlServer.Management.UI.Grid;

[ComVisible(false)]
public partial class SearchPageController : Quadruple
{
    /// <summary>
    /// Runs once before the type is first used, storing a context entry on the object returned by
    /// SearchTabPageSettings.a().
    /// </summary>
    static SearchPageController()
    {
        SearchTabPageSettings.a().Context["SearchSettingsKey"] = "SearchSettingsValue";
    }

    public override ApplicationSettingsBase Settings
    {
        get
        {
            return SearchTabPageSettings.a();
        }
    }

    private Microsoft.VisualStudio.CommandBars.CommandBarButton searchButton;


    /// <summary>
    /// Matches from the latest search, paired with a handle and their cell block; reset to null
    /// when a new search starts.
    /// </summary>
    IList<KeyValuePair<IntPtr, BlockOfCells>> searchResults;

    /// <summary>
    /// Returns false without opening anything when no document is active; otherwise each call
    /// creates a new dialog, shown without blocking and owned by the main window.
    /// </summary>
    private bool ShowSearchDialog()
    {
        if (this.Host.Dte.ActiveDocument == null)
        {
            return false;
        }

        var fr = new ResultsSearchDialog();
        fr.SubscribeSearch(new EventHandler(this.OnSearch));
        fr.SubscribeFindNext(new EventHandler(this.OnFindNext));
        fr.SubscribeFindPrevious(new EventHandler(this.OnFindPrevious));

        fr.Show(Doublet.MainWindow);

        return true;
    }

    int currentIndex = 0;


    private void OnSearch(object sender, EventArgs e)
    {
        // State is reset before any early return, so old matches never outlive a new search.
        this.searchResults = null;
        currentIndex = 0;
        this.Host.ResultHighlighter.RefreshCurrentWindow();

        if (this.Host.ResultHighlighter.CurrentWindow == null || this.Host.ResultHighlighter.CurrentWindow.ResultsPane == null)
        {
            return;
        }

        int theLines = 0;
        // Any stops at the first grid whose rows times columns minus one exceed 500, so theLines
        // counts the grids checked up to and including it; 100 rows and 7 columns gives 600 and
        // stops there.
        if (this.Host.ResultHighlighter.CurrentWindow.ResultsPane.Grids.Any(cur_grid_control =>
        {
            theLines++;
            return cur_grid_control.GridStorage.NumRows() * (cur_grid_control.ColumnsNumber - 1) > 500;
        }))
        {
            string the_message = "Attention!!! Some the results (about " + theLines.ToString() + ") were not included in highlighting!"
                + Environment.NewLine
                + "Updating is ignored for the cells that display results with number of rows greater than 500 or the number of columns greater than 1000!";

            var ret = MessageBox.Show(the_message, @"Result's highlighting",
              MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (ret == DialogResult.No)
                return;
        }

        Cursor.Current = Cursors.WaitCursor;

        ResultsSearchDialog fr = sender as ResultsSearchDialog;
        fr.FormClosed += new FormClosedEventHandler(this.OnSearchDialogClosed);
        fr.SetControlsEnabled(false);

        this.searchResults = this.Host.ResultHighlighter.CurrentWindow.ResultsPane.SearchResults(fr.SearchText(), fr.MatchCase(), fr.MatchWholeCell(), fr.SearchOption());
        fr.SetResultCount(this.searchResults.Count);
        // Lets the dialog repaint the new count before navigation is updated.
        System.Windows.Forms.Application.DoEvents();

        // Position is one-based: 1 marks the first match, 0 means no matches.
        if (this.searchResults.Count == 0)
        {
            fr.SetCurrentPosition(0);
        }
        else
        {
            fr.SetCurrentPosition(1);
        }

        fr.UpdateNavigation();
        System.Windows.Forms.Application.DoEvents();
        fr.SetControlsEnabled(true);

        Cursor.Current = Cursors.Default;
    }

    private void OnSearchDialogClosed(object sender, FormClosedEventArgs e)
    {
        try
        {
            if (this.Host.ResultHighlighter.CurrentWindow != null && this.Host.ResultHighlighter.CurrentWindow.ResultsPane != null)
            {
                this.Host.ResultHighlighter.CurrentWindow.ResultsPane.ClearHighlights();
            }
        }
        catch 
        {                
        }
    }
}
