using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// The other half of <see cref="SqlHistorySearchForm"/>: the search runs on a background worker; when it ends the
/// queries, the tab snapshots that hold them and the matching snapshot files are shown. The query grid and text
/// boxes carry the copy menu (<see cref="HistoryCopyMenu"/>).
/// </summary>
internal sealed partial class SqlHistorySearchForm
{
    internal SqlHistorySearchForm()
    {
        InitializeComponent();
        reportBuilder = new ReportBuilder();
        worker = new SelmeTroTriple(null, null, null);
        worker.DoWork += worker_DoWork;
        worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        HistoryCopyMenu copyMenu = new HistoryCopyMenu();
        queryGrid.ContextMenuStrip = copyMenu;
        queryTextBox.ContextMenuStrip = copyMenu;
        tabTextBox.ContextMenuStrip = copyMenu;
        startDatePicker.Value = DateTime.Today;
        endDatePicker.Value = DateTime.Today.AddDays(1);
    }

    private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        waitLabel.Visible = false;
        resultsTabControl.Visible = true;
        searchButton.Enabled = true;
        cancelButton.Enabled = false;
        if (e.Error != null)
        {
            MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        var args = (SearchArgs)e.Result;
        queryGrid.DataSource = args.Results;
        foreach (string file in args.TabFiles)
        {
            tabGrid.Rows.Add(file);
        }
        regexHighlightView.ShowMatches(args.SavedFiles, args.Pattern, file => Process.Start(file));
    }

    // The tab snapshots that hold one of the queries found.
    private void SaveFilesForTabContent(SearchArgs args)
    {
        var queries = args.Results.Rows.Cast<DataRow>().Select(row => row[StringLookup.fh(5544)].ToString()).Distinct().ToList();
        var paths = reportBuilder.FindSnapshotPaths(args.StartDate, args.EndDate, HistoryLoggerSettings.a().TabContentSaveMainPath, ".txt");
        args.TabFiles = reportBuilder.CollectMatchingNames(queries, paths, worker);
    }

    private void helpLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start("https://www.addin-vendor.example/Help/SqlHistory");
    }
}
