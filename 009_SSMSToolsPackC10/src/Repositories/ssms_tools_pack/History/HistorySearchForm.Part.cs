using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The rest of HistorySearchForm: made by the history add-in with the action that opens a logged query in a
/// query window; its search runs in the background and fills the grids when it completes.
/// </summary>
internal sealed partial class HistorySearchForm
{
    private readonly C10Host shell;

    private readonly Action<string> addAction;

    public HistorySearchForm(C10Host shell, Action<string> addAction)
    {
        this.shell = shell;
        this.addAction = addAction;
        InitializeComponent();
        this.historyViewer.Attach(addAction);
        this.dateTimeMin.Value = DateTime.Today.AddDays(-7);
        this.dateTimeMax.Value = DateTime.Today.AddDays(1);
        this._fileSearcher = new FileSearcher();
        this._bgw = new Couple();
        this._bgw.DoWork += _bgw_DoWork;
        this._bgw.RunWorkerCompleted += _bgw_RunWorkerCompleted;
        this.dataGridView1.CellDoubleClick += (sender, e) =>
        {
            if (e.RowIndex >= 0)
            {
                this.addAction(Convert.ToString(this.dataGridView1["TextData", e.RowIndex].Value));
            }
        };
    }

    /// <summary>The found executions, newest first.</summary>
    private void _prepDataTableState(SearchArguments _param)
    {
        if (_param.resultTable.Columns.Contains("StartTime"))
        {
            _param.resultTable.DefaultView.Sort = "StartTime DESC";
        }
    }

    private void _bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        this.cancelButton.Enabled = false;
        this.searchButton.Enabled = true;
        this.ViewResultCount.Visible = false;
        this.tabMain.Visible = true;
        SearchArguments param = e.Result as SearchArguments;
        if (param == null)
        {
            return;
        }
        this.dataGridView1.DataSource = param.resultTable.DefaultView;
        foreach (string file in param.tabContentLines)
        {
            this.tabContentGridView.Rows.Add(file);
        }
    }

    private void settingsLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        using (HistoryDialog dialog = new HistoryDialog())
        {
            dialog.ShowDialog(this);
        }
    }
}
