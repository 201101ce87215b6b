using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// The SQL history window: it searches the logged queries and tab sessions of a date range on a background worker
/// and shows them; a double-click opens a logged query in a new query window; the query box and the found rows
/// have the query context menu.
/// </summary>
internal sealed partial class SqlHistoryForm
{
    private readonly C12Host host;
    private readonly Action<string> openQuery;

    public SqlHistoryForm(C12Host host, Action<string> openQuery)
    {
        this.host = host;
        this.openQuery = openQuery;
        InitializeComponent();
        _fileSearcher = new FileSearcher();
        _bg = new Triple();
        _bg.DoWork += LoadDataWork;
        _bg.RunWorkerCompleted += LoadDataCompleted;
        _regexHighlight = new System.Text.RegularExpressions.Regex("");
        dateStart.Value = DateTime.Today.AddDays(-7);
        dateEnd.Value = DateTime.Today.AddDays(1);
        queryTextBox.ContextMenuStrip = new CellContextMenu();
        resultsGridView.ContextMenuStrip = new CellContextMenu();
        resultsGridView.CellDoubleClick += (sender, e) =>
        {
            if (e.RowIndex >= 0)
            {
                this.openQuery(Convert.ToString(resultsGridView[SSMSToolsPackB12.Source.StringConsts.ColumnNameFile, e.RowIndex].Value));
            }
        };
    }

    /// <summary>Reads the tab-session files found into the request.</summary>
    private void LoadTabContents(SearchRequest request)
    {
        foreach (string path in request.FilePaths)
        {
            if (_bg.CancellationPending)
            {
                return;
            }
            request.TabContents.Add(File.ReadAllText(path));
        }
    }

    private void LoadDataCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        ButtonSqlExport.Enabled = true;
        buttonCancelLoading.Enabled = false;
        label15Proposals.Visible = false;
        tabControl.Visible = true;
        if (e.Error != null)
        {
            MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        SearchRequest request = (SearchRequest)e.Result;
        resultsGridView.DataSource = request.Results;
        foreach (string path in request.FilePaths)
        {
            tabFilesGridView.Rows.Add(path);
        }
        searchResultsControl.Items.Add(request.Results.Rows.Count + " queries, " + request.FilePaths.Count + " tab sessions found.");
        queryTextBox.DataBindings.Add("Text", request.Results, SSMSToolsPackB12.Source.StringConsts.ColumnNameFile);
    }

    private void infoLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        using (MessageForm form = new MessageForm(GetProposalsString()))
        {
            form.ShowDialog(this);
        }
    }
}
