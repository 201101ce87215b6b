using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The rest of SearchForm (search the SQL history): its creation with the search worker, the tab-content matches, the
/// display of the results when the worker is done, and the help link (a random tip).
/// </summary>
sealed partial class SearchForm
{
    private readonly Action<string> openText;

    public SearchForm(ServiceBag services, Action<string> openText)
    {
        this.openText = openText;
        InitializeComponent();
        C13FileSearcher = new C13FileSearcher();
        BackgroundWorker = new ExportProgress();
        BackgroundWorker.DoWork += BackgroundWorker_DoWork;
        BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
        Browser_Results.Attach(openText);
        SearchResultTextbox.ContextMenuStrip = new TextInsertContextMenu();
        DataGridView_Search.ContextMenuStrip = new TextInsertContextMenu();
        ComboBox_Actions.SelectedIndex = 0;
        ComboBox_DurationFilter.SelectedIndex = 0;
        DateTimePicker_StartDate.Value = DateTime.Today;
        DateTimePicker_EndDate.Value = DateTime.Today;
    }

    /// <summary>The rows found by the last search.</summary>
    internal System.Data.DataTable LastResults { get; private set; }

    private void CollectTabMatches(SearchRequest stateData)
    {
        stateData.TabMatches = stateData.QueryMatches.Distinct().OrderBy(f => f).ToList();
    }

    private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        Btn_Search.Enabled = true;
        Button_Cancel.Enabled = false;
        if (e.Error != null)
        {
            MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        SearchRequest result = (SearchRequest)e.Result;
        LastResults = result.ResultTable;
        Label_Head.Visible = false;
        TabControl_Results.Visible = true;
        DataGridView_Search.DataSource = result.ResultTable;
        foreach (string file in result.TabMatches)
        {
            DataGridView_TabContent.Rows.Add(file);
        }
        if (result.ResultTable.Columns.Count > 0)
        {
            Browser_Results.ShowResults(result.ResultTable, result.ResultTable.Columns[0].ColumnName, result.ResultTable.Columns[1].ColumnName, result.Pattern);
        }
    }

    private void LinkLabel_Help_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        using (MessageDialog dialog = new MessageDialog(GenerateText()))
        {
            dialog.ShowDialog(this);
        }
    }
}
