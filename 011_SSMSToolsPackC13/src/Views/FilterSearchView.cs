using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Search;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

internal sealed partial class SearchSettingsForm : Form
{
    private C13ScriptGenerator scriptGenerator;
    private ExportProgress worker;
    private System.Windows.Forms.BindingSource serversBindingSource;
    private System.Windows.Forms.BindingSource serverBindingSource;
    private System.Windows.Forms.BindingSource serverChildBindingSource;
    private System.Windows.Forms.AutoCompleteStringCollection autoCompleteValues;
    private bool suppressIncludeEvents;
    private System.Drawing.Size expandedSize;
    private System.Drawing.Size initialSize;
    private System.Data.DataSet searchData;
    private bool allSelected;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlFilterButtons;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.TextBox txtSearchValue;
    private System.Windows.Forms.ComboBox cbFilters;
    private System.Windows.Forms.CheckBox cbIncludeAll;
    private System.Windows.Forms.Button btnOpenServerConnect;
    private System.Windows.Forms.Panel gbServersConnect;
    private System.Windows.Forms.DataGridView dgServers;
    private System.Windows.Forms.DataGridView dgServerEx;
    private System.Windows.Forms.CheckBox cbNotEqualFilter;
    private System.Windows.Forms.CheckBox cbContainsFilter;
    private System.Windows.Forms.CheckBox cbEqualsFilter;
    private System.Windows.Forms.CheckBox cbRegExFilter;
    private System.Windows.Forms.CheckBox cbStartsWithFilter;
    private System.Windows.Forms.CheckBox cbCaseSensitiveFilter;
    private System.Windows.Forms.CheckBox cbIncludeAllFilters;
    private System.Windows.Forms.CheckBox cbIncludeAllDatabases;
    private System.Windows.Forms.Label lblFilter;
    private System.Windows.Forms.SplitContainer scLeft;
    private System.Windows.Forms.CheckBox cbAppendCatalog;
    private System.Windows.Forms.Panel pnlServer;
    private System.Windows.Forms.Panel pnlServerEx;
    private System.Windows.Forms.Label lblSmartSearchCachedServers;
    private System.Windows.Forms.Button btnSmartSaveParms;
    private System.Windows.Forms.Button btnSmartLoadParms;
    private System.Windows.Forms.ComboBox cbSmartSearch;
    private System.Windows.Forms.CheckBox cbIncludeAllExServers;
    private System.Windows.Forms.DataGridView dgeaServers;

    private class WorkerArgument
    {
        public UIConnectionInfo connectionInfo;
        public string searchText;
        public string searchSchema;
        public string searchTable;
        public bool includeSystem;
    }

    private class SavedSearchItem
    {
        private string name;

        private string value;

        public string GetName()
        {
            return name;
        }

        public void SetName(string a)
        {
            name = a;
        }

        public string GetValue()
        {
            return value;
        }

        public void SetValue(string a) 
        {
            value = a;
        }

        public override string ToString()
        {
            return this.GetName();
        }
    }

    public DataSet GetDataSet()
    {
        return searchData;
    }

    private void SetDataSet(DataSet a)
    {
        searchData = a;
    }

    public bool IsAllSelected()
    {
        return allSelected;
    }

    private void SetAllSelected(bool a)
    {
        allSelected = a;
    }

    public bool IsSelectAllChecked()
    {
        return cbIncludeAll.Checked;
    }

    public IList<string> GetSelectedNames()
    {
        List<string> list = new List<string>();
        DataRow dr;
        if (serversBindingSource.DataSource != null)
        {
            foreach (DataRow row in (serversBindingSource.DataSource as DataTable).Rows)
            {
                dr = row;
                if (Convert.ToBoolean(dr["Include"]))
                {
                    list.Add(dr["Name"].ToString());
                }
            }
        }
        IList<string> result;
        result = list;
        return result;
    }

    public string AppResources()
    {
        return txtSearchValue.Text;
    }

    public bool IsAutoCloseChecked()
    {
        return cbAppendCatalog.Checked;
    }

    public int GetOptionFlags()
    {
        int i = 0;
        if (cbCaseSensitiveFilter.Checked)
            i |= 0x01;
        if (cbNotEqualFilter.Checked)
            i |= 0x02;
        if (cbContainsFilter.Checked)
            i |= 0x04;
        if (cbEqualsFilter.Checked)
            i |= 0x08;
        if (cbRegExFilter.Checked)
            i |= 0x10;
        if (cbStartsWithFilter.Checked)
            i |= 0x20;
        return i;
    }

    public QuoteStyle GetSearchMode()
    {
        if (cbFilters.Text == "equal") return QuoteStyle.Equal;
        if (cbFilters.Text == "Not Equal") return QuoteStyle.NotEqual;
        if (cbFilters.Text == "Starts with") return QuoteStyle.StartsWith;
        return QuoteStyle.Contains;
    }

    private void LoadSavedSearches()
    {
        cbSmartSearch.Items.Clear();

        foreach (string value in SearchTabPageSettings.a().SavedSearchValues)
        {
            var n = value.Split('|');
            var item = new SavedSearchItem();
            item.SetName(n[0]);
            item.SetValue(n[1]);

            cbSmartSearch.Items.Add(item);
        }

        cbSmartSearch.Text = "";
    }

    private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
    {
        var bgw = sender as ExportProgress;

        var argument = bgw.f as WorkerArgument;

        if (argument.searchText == "")
        {
            e.Result = scriptGenerator.p(argument.connectionInfo);
        }
        else
            e.Result = scriptGenerator.q(bgw, argument.connectionInfo, argument.searchText, argument.searchSchema, argument.searchTable, true);
    }

    private void OnServersLoaded(RunWorkerCompletedEventArgs a)
    {
        if (a.Error != null)
        {
            MessageBox.Show(
                ED.Connect_Description + Environment.NewLine + a.Error.Message,
                "Error: " + ED.Connect_Description, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            if (a.Result == null)
                return;
            var servers = a.Result as IList<string>;

            var dt = new DataTable("Servers");
            dt.Columns.Add("Include", typeof(bool));
            dt.Columns.Add("Name", typeof(string));

            foreach (var row in servers)
                dt.Rows.Add(true, row);

            serversBindingSource.DataSource = dt;
            dgeaServers.Columns[0].HeaderText = "";
            dgeaServers.Columns[0].Frozen = true;
            dgeaServers.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgeaServers.Columns[0].Width = 60;
            dgeaServers.Columns[1].HeaderText = "Servers";
            dgeaServers.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }
    }

    private void OnSearchDataLoaded(RunWorkerCompletedEventArgs a, WorkerArgument argument)
    {
        if (a.Error != null)
        {
            MessageBox.Show(
                ED.Connect_Description + Environment.NewLine + a.Error.Message,
                "Error: " + ED.Connect_Description, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            if (a.Result == null)
                return;
            DataSet ds = a.Result as DataSet;

            this.SetDataSet(ds);
            serverBindingSource.DataSource = ds;
            serverBindingSource.DataMember = "Server";
            serverChildBindingSource.DataSource = serverBindingSource;
            serverChildBindingSource.DataMember = "MyRelation";
            dgServers.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            dgServers.Columns[0].Width = 60;
            dgServers.Columns[0].Frozen = true;

            dgServers.Columns[0].HeaderText = "";
            dgServers.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dgServers.Columns[1].HeaderText = "Name";
            dgServers.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgServers.Columns[2].HeaderText = "Database Name";
            dgServers.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dgServers.Columns[3].HeaderText = "Server Name";
            dgServerEx.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            dgServerEx.Columns[0].Width = 60;
            dgServerEx.Columns[0].Frozen = true;

            dgServerEx.Columns[0].HeaderText = "";
            dgServerEx.Columns[1].Visible = false;

            dgServerEx.Columns[2].Visible = false;
            dgServerEx.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            dgServerEx.Columns[3].HeaderText = "Server Name";
            dgServerEx.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dgServerEx.Columns[4].HeaderText = "Name";
            dgServerEx.Columns[5].Visible = false;
        }
    }

    private void OnOpenServerConnectClick(object a, EventArgs e)
    {
        (a as Button).Text = "Please wait...";

        btnOK.Enabled = false;
        btnOpenServerConnect.Enabled = false;
        this.SetAllSelected(true);
        ((BackgroundWorker)worker).RunWorkerAsync();
    }

    private void OnIncludeAllFiltersChanged(object a, EventArgs e)
    {
        if (suppressIncludeEvents)
            return;
        var n = (a as CheckBox).Checked;

        cbCaseSensitiveFilter.Checked = n;
        cbNotEqualFilter.Checked = n;
        cbContainsFilter.Checked = n;
        cbEqualsFilter.Checked = n;
        cbRegExFilter.Checked = n;
        cbStartsWithFilter.Checked = n;
    }

    private void OnStartsWithFilterChanged(object a, EventArgs e)
    {
        var n = (a as CheckBox).Checked;
        this.SetOptionFlag(n, 32);
    }

    private void OnRegExFilterChanged(object a, EventArgs e)
    {
        var n = (a as CheckBox).Checked;
        this.SetOptionFlag(n, 16);
    }

    private void OnEqualsFilterChanged(object a, EventArgs e)
    {
        var n = (a as CheckBox).Checked;
        this.SetOptionFlag(n, 8);
    }

    private void OnContainsFilterChanged(object a, EventArgs e)
    {
        var n = (a as CheckBox).Checked;
        this.SetOptionFlag(n, 4);
    }

    private void OnNotEqualFilterChanged(object a, EventArgs e)
    {
        var n = (a as CheckBox).Checked;
        this.SetOptionFlag(n, 2);
    }

    private void OnCaseSensitiveFilterChanged(object a, EventArgs e)
    {
        var n = (a as CheckBox).Checked;
        this.SetOptionFlag(n, 1);
    }

    private void OnIncludeAllDatabasesChanged(object a, EventArgs e)
    {
        if (suppressIncludeEvents)
            return;
        var n = (a as CheckBox).Checked;

        var dt = this.GetDataSet().Tables["Server"];

        foreach (DataRow i in dt.Rows)
            i["Include"] = n;
    }

    private void OnIncludeAllExServersChanged(object a, EventArgs e)
    {
        if (suppressIncludeEvents)
            return;
        var n = (a as CheckBox).Checked;

        foreach (DataRow i in (serversBindingSource.DataSource as System.Data.DataTable).Rows)
            i["Include"] = n;
    }

    private void OnFormClosing(object a, FormClosingEventArgs e)
    {
        if (((BackgroundWorker)worker).IsBusy)
            ((BackgroundWorker)worker).CancelAsync();
        worker.Dispose();
    }

    private void OnIncludeAllServersChanged(object a, EventArgs e)
    {
        if (this.GetDataSet() != null)
        {
            var o = (a as CheckBox).Checked;

            foreach (var row in this.GetDataSet().Tables["Server"].Rows)
            {
                var dr = row as DataRow;
                if (dr["Type"].ToString() == "server")
                {
                    dr["Selected"] = o;
                }
            }
        }
    }

    private void OnServersCellClick(object a, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0)
            return;
        var dg = a as DataGridView;
        this.ToggleIncludeCell(dg[0, e.RowIndex]);
    }

    private void OnServerExCellClick(object a, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0)
            return;
        var dg = a as DataGridView;

        dg[0, e.RowIndex].Value = !(bool)dg[0, e.RowIndex].Value;
    }

    private void OnExServersCellClick(object a, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0)
            return;
        var dg = a as DataGridView;
        this.ToggleIncludeCell(dg[0, e.RowIndex]);
    }

    private void OnServersKeyDown(object a, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
        {
            var dg = a as DataGridView;
            this.ToggleIncludeCell(dg[0, dg.CurrentRow.Index]);
        }
    }

    private void OnServerExKeyDown(object a, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
        {
            var dg = a as DataGridView;
            dg[0, dg.CurrentRow.Index].Value = !(bool)dg[0, dg.CurrentRow.Index].Value;
        }
    }

    private void OnExServersKeyDown(object a, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
        {
            var dg = a as DataGridView;
            this.ToggleIncludeCell(dg[0, dg.CurrentRow.Index]);
        }
    }

    private void ToggleIncludeCell(DataGridViewCell a)
    {
        suppressIncludeEvents = true;

        var b = (bool)a.Value;
        a.Value = !b;
        if (b)
        {
            cbIncludeAllDatabases.Checked = false;
        }
        suppressIncludeEvents = false;
    }

    private void OnFormKeyDown(object a, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            Close();
        }
    }

    private void ApplySearchParameters(string a)
    {
        string[] par = a.Split('|');

        var searchValue = par[0];
        var appendCatalog = Convert.ToBoolean(Convert.ToInt32(par[1]));
        var includeAll = Convert.ToBoolean(Convert.ToInt32(par[2]));
        var srt = Convert.ToInt32(par[3]);
        var dd = Convert.ToInt32(par[4]);
        var mode = par[5];
        var ug = (worker.f as WorkerArgument).includeSystem;
        var f = "";

        if (mode == "multipleservers" && !ug)
        {
            f = "Multiple Servers requires Cached Servers to be selected";
        }

        if (mode != "multipleservers" && ug)
        {
            f = "These search parameters require Cached Servers to be cleared";
        }

        if (f != "")
        {
            MessageBox.Show(global::Explorer.e, f, "Smart Search Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        txtSearchValue.Text = searchValue;

        cbAppendCatalog.Checked = appendCatalog;
        cbIncludeAll.Checked = includeAll;
        cbFilters.SelectedIndex = srt;
        cbCaseSensitiveFilter.Checked = (dd & 0x01) == 0x01;
        cbNotEqualFilter.Checked = (dd & 0x02) == 0x02;
        cbContainsFilter.Checked = (dd & 0x04) == 0x04;
        cbEqualsFilter.Checked = (dd & 0x08) == 0x08;
        cbRegExFilter.Checked = (dd & 0x10) == 0x10;
        cbStartsWithFilter.Checked = (dd & 0x20) == 0x20;

        if (mode == "multipleservers")
        {
            cbIncludeAllExServers.Checked = false;

            var servers = par[6].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            foreach (DataRow row in (serversBindingSource.DataSource as System.Data.DataTable).Rows)
            {
                var name = row["Name"].ToString();
                if (servers.Contains(name))
                {
                    row["Include"] = true;
                }
            }
        }
        else
        {
            cbIncludeAllDatabases.Checked = false;

            cbIncludeAllFilters.Checked = false;

            var includes = par[6].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            for (var i = 0; i < includes.Length; i++)
            {
                var m = includes[i];
                var ms = m.Split(new char[] { '!' });

                var type = ms[0];
                var name = ms[1];

                var exSVRs = ms.Skip(2).ToList();
                var dd1 = this.GetDataSet();
                var dd2 = dd1.Tables["Server"];

                foreach (var dd3 in dd2.Rows)
                {
                    var ddd = dd3 as DataRow;

                    if (ddd["Name"].ToString() == type)
                    {
                        if (ddd["ServerName"].ToString() == name)
                        {
                            var sss = false;

                            var w = ddd.GetChildRows("childrows");

                            for (var j = 0; j < w.Length; j++)
                            {
                                var wd = w[j];
                                if (exSVRs.Contains(wd["ServerName"].ToString()))
                                {
                                    sss = true;
                                    wd["Include"] = true;
                                }
                            }

                            if (sss)
                            {
                                ddd["Include"] = true;
                            }
                        }
                    }
                }
            }
        }

        MessageBox.Show(global::Explorer.e, "Load Search Parms Complete.", "Smart Search Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void OnFormLoad(object a, EventArgs e)
    {
        gbServersConnect.Visible = false;
        Size = initialSize;
    }

    protected override void Dispose(bool a)
    {
        if (a && components != null)
            components.Dispose();
        base.Dispose(a);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. The Forms designer might
    /// not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
        this.pnlFilterButtons = new System.Windows.Forms.Panel();
        this.btnOK = new System.Windows.Forms.Button();
        this.txtSearchValue = new System.Windows.Forms.TextBox();
        this.cbFilters = new System.Windows.Forms.ComboBox();
        this.cbIncludeAll = new System.Windows.Forms.CheckBox();
        this.btnOpenServerConnect = new System.Windows.Forms.Button();
        this.gbServersConnect = new System.Windows.Forms.Panel();

        this.pnlServerEx = new System.Windows.Forms.Panel();
        this.cbIncludeAllExServers = new System.Windows.Forms.CheckBox();
        this.dgeaServers = new System.Windows.Forms.DataGridView();


        this.lblSmartSearchCachedServers = new System.Windows.Forms.Label();
        this.btnSmartSaveParms = new System.Windows.Forms.Button();
        this.btnSmartLoadParms = new System.Windows.Forms.Button();
        this.cbSmartSearch = new System.Windows.Forms.ComboBox();
        this.cbIncludeAllFilters = new System.Windows.Forms.CheckBox();
        this.cbNotEqualFilter = new System.Windows.Forms.CheckBox();
        this.cbContainsFilter = new System.Windows.Forms.CheckBox();
        this.cbEqualsFilter = new System.Windows.Forms.CheckBox();
        this.cbRegExFilter = new System.Windows.Forms.CheckBox();
        this.cbStartsWithFilter = new System.Windows.Forms.CheckBox();
        this.cbCaseSensitiveFilter = new System.Windows.Forms.CheckBox();

        this.lblFilter = new System.Windows.Forms.Label();
        this.pnlServer = new System.Windows.Forms.Panel();
        this.scLeft = new System.Windows.Forms.SplitContainer();
        this.cbIncludeAllDatabases = new System.Windows.Forms.CheckBox();
        this.dgServers = new System.Windows.Forms.DataGridView();
        this.dgServerEx = new System.Windows.Forms.DataGridView();

        this.cbAppendCatalog = new System.Windows.Forms.CheckBox();
        this.gbServersConnect.SuspendLayout();
        pnlServerEx.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgeaServers)).BeginInit();
        this.pnlServer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.scLeft)).BeginInit();
        this.scLeft.Panel1.SuspendLayout();
        this.scLeft.Panel2.SuspendLayout();
        this.scLeft.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgServers)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgServerEx)).BeginInit();
        SuspendLayout();
        this.pnlFilterButtons.BackColor = System.Drawing.Color.FromArgb(0, 124, 125);
        this.pnlFilterButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlFilterButtons.Location = new System.Drawing.Point(0, 357);
        this.pnlFilterButtons.Margin = new Padding(2);
        this.pnlFilterButtons.Name = "pnlFilterButtons";
        this.pnlFilterButtons.Size = new System.Drawing.Size(358, 5);
        this.pnlFilterButtons.TabIndex = 35;
        this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOK.Location = new System.Drawing.Point(359, 11);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(86, 65);
        this.btnOK.TabIndex = 1;
        this.btnOK.Text = "Search";
        this.btnOK.UseVisualStyleBackColor = true;
        this.txtSearchValue.Location = new System.Drawing.Point(12, 12);
        this.txtSearchValue.Name = "txtSearchValue";
        this.txtSearchValue.Size = new System.Drawing.Size(360, 19);
        this.txtSearchValue.TabIndex = 0;
        this.cbFilters.BackColor = System.Drawing.Color.White;
        this.cbFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbFilters.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.cbFilters.FormattingEnabled = true;
        this.cbFilters.Items.AddRange(new object[] {
    "equal",
    "Not Equal",
    "Starts with",
    "Contains"});
        this.cbFilters.Location = new System.Drawing.Point(361, 226);
        this.cbFilters.Margin = new Padding(2);
        this.cbFilters.Name = "cbFilters";
        this.cbFilters.Size = new System.Drawing.Size(90, 53);
        this.cbFilters.TabIndex = 2;
        this.cbIncludeAll.AutoSize = true;
        this.cbIncludeAll.Location = new System.Drawing.Point(12, 8);
        this.cbIncludeAll.Name = "cbIncludeAll";
        this.cbIncludeAll.Size = new System.Drawing.Size(362, 73);
        this.cbIncludeAll.TabIndex = 5;
        this.cbIncludeAll.Text = "Include All Servers";
        this.cbIncludeAll.UseVisualStyleBackColor = true;
        this.cbIncludeAll.CheckedChanged += new System.EventHandler(this.OnIncludeAllServersChanged);
        this.btnOpenServerConnect.Location = new System.Drawing.Point(11, 226);
        this.btnOpenServerConnect.Name = "btnOpenServerConnect";
        this.btnOpenServerConnect.Size = new System.Drawing.Size(363, 84);
        this.btnOpenServerConnect.TabIndex = 4;
        this.btnOpenServerConnect.Text = "Open Cached Server...";
        this.btnOpenServerConnect.UseVisualStyleBackColor = true;
        this.btnOpenServerConnect.Click += new System.EventHandler(this.OnOpenServerConnectClick);
        this.gbServersConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
    | System.Windows.Forms.AnchorStyles.Left)
    | System.Windows.Forms.AnchorStyles.Right)));
        this.gbServersConnect.Controls.Add(this.pnlServerEx);
        this.gbServersConnect.Controls.Add(this.lblSmartSearchCachedServers);
        this.gbServersConnect.Controls.Add(this.btnSmartSaveParms);
        this.gbServersConnect.Controls.Add(this.btnSmartLoadParms);
        this.gbServersConnect.Controls.Add(this.cbSmartSearch);
        this.gbServersConnect.Controls.Add(this.cbIncludeAll);
        this.gbServersConnect.Controls.Add(this.cbIncludeAllFilters);
        this.gbServersConnect.Controls.Add(this.cbNotEqualFilter);
        this.gbServersConnect.Controls.Add(this.cbContainsFilter);
        this.gbServersConnect.Controls.Add(this.cbEqualsFilter);
        this.gbServersConnect.Controls.Add(this.cbRegExFilter);
        this.gbServersConnect.Controls.Add(this.cbStartsWithFilter);
        this.gbServersConnect.Controls.Add(this.cbCaseSensitiveFilter);
        this.gbServersConnect.Controls.Add(this.lblFilter);
        this.gbServersConnect.Controls.Add(this.pnlServer);
        this.gbServersConnect.Location = new System.Drawing.Point(0, 55);
        this.gbServersConnect.Name = "gbServersConnect";
        this.gbServersConnect.Size = new System.Drawing.Size(358, 364);
        this.gbServersConnect.TabIndex = 148;
        this.pnlServerEx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
    | System.Windows.Forms.AnchorStyles.Left)
    | System.Windows.Forms.AnchorStyles.Right)));
        this.pnlServerEx.BackColor = System.Drawing.SystemColors.Control;
        this.pnlServerEx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlServerEx.Controls.Add(this.cbIncludeAllExServers);
        this.pnlServerEx.Controls.Add(this.dgeaServers);
        this.pnlServerEx.Location = new System.Drawing.Point(12, 170);
        this.pnlServerEx.Name = "pnlServerEx";
        this.pnlServerEx.Size = new System.Drawing.Size(209, 365);
        this.pnlServerEx.TabIndex = 217;
        this.cbIncludeAllExServers.AutoSize = true;
        this.cbIncludeAllExServers.Checked = true;
        this.cbIncludeAllExServers.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbIncludeAllExServers.Location = new System.Drawing.Point(8, 6);
        this.cbIncludeAllExServers.Name = "cbIncludeAll_dgea4";
        this.cbIncludeAllExServers.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.cbIncludeAllExServers.Size = new System.Drawing.Size(15, 14);
        this.cbIncludeAllExServers.TabIndex = 14;
        this.cbIncludeAllExServers.UseVisualStyleBackColor = true;
        this.cbIncludeAllExServers.CheckedChanged += new System.EventHandler(this.OnIncludeAllExServersChanged);
        this.dgeaServers.AllowUserToAddRows = false;
        this.dgeaServers.AllowUserToDeleteRows = false;
        this.dgeaServers.AllowUserToResizeRows = false;
        this.dgeaServers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
    | System.Windows.Forms.AnchorStyles.Left)
    | System.Windows.Forms.AnchorStyles.Right)));
        this.dgeaServers.BackgroundColor = System.Drawing.Color.White;
        this.dgeaServers.BorderStyle = System.Windows.Forms.BorderStyle.None;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dgeaServers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.dgeaServers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgeaServers.DefaultCellStyle = dataGridViewCellStyle2;
        this.dgeaServers.Location = new System.Drawing.Point(0, 0);
        this.dgeaServers.MultiSelect = false;
        this.dgeaServers.Name = "dgeaServers";
        this.dgeaServers.ReadOnly = true;
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dgeaServers.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
        this.dgeaServers.RowHeadersVisible = false;
        this.dgeaServers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgeaServers.Size = new System.Drawing.Size(366, 328);
        this.dgeaServers.StandardTab = true;
        this.dgeaServers.TabIndex = 16;
        this.dgeaServers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnExServersCellClick);
        this.dgeaServers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnExServersKeyDown);

        this.lblSmartSearchCachedServers.AutoSize = true;
        this.lblSmartSearchCachedServers.Location = new System.Drawing.Point(367, 10);
        this.lblSmartSearchCachedServers.Name = "lblSmartSearchCachedServers";
        this.lblSmartSearchCachedServers.Size = new System.Drawing.Size(107, 13);
        this.lblSmartSearchCachedServers.TabIndex = 331;
        this.lblSmartSearchCachedServers.Text = "Smart Search (Cached Servers)";

        this.btnSmartSaveParms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSmartSaveParms.Location = new System.Drawing.Point(368, 250);
        this.btnSmartSaveParms.Name = "btnSmartSaveParms";

        this.btnSmartSaveParms.Size = new System.Drawing.Size(68, 84);
        this.btnSmartSaveParms.TabIndex = 15;
        this.btnSmartSaveParms.Text = "Save Parms...";

        this.btnSmartSaveParms.UseVisualStyleBackColor = true;
        this.btnSmartSaveParms.Click += new System.EventHandler(this.OnSaveParmsClick);

        this.btnSmartLoadParms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnSmartLoadParms.Location = new System.Drawing.Point(369, 250);
        this.btnSmartLoadParms.Name = "btnSmartLoadParms";

        this.btnSmartLoadParms.Size = new System.Drawing.Size(68, 84);
        this.btnSmartLoadParms.TabIndex = 14;
        this.btnSmartLoadParms.Text = "Load Parms...";

        this.btnSmartLoadParms.UseVisualStyleBackColor = true;
        this.btnSmartLoadParms.Click += new System.EventHandler(this.OnLoadParmsClick);

        this.cbSmartSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
    | System.Windows.Forms.AnchorStyles.Right)));
        this.cbSmartSearch.FormattingEnabled = true;
        this.cbSmartSearch.Location = new System.Drawing.Point(126, 79);
        this.cbSmartSearch.Name = "smartComboBox(smart)";
        this.cbSmartSearch.Size = new System.Drawing.Size(275, 53);
        this.cbSmartSearch.TabIndex = 13;
        this.cbIncludeAllFilters.AutoSize = true;
        this.cbIncludeAllFilters.Checked = true;
        this.cbIncludeAllFilters.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbIncludeAllFilters.Location = new System.Drawing.Point(196, 174);
        this.cbIncludeAllFilters.Name = "cbIncludeAll_sqlagent";
        this.cbIncludeAllFilters.Size = new System.Drawing.Size(177, 73);
        this.cbIncludeAllFilters.TabIndex = 6;
        this.cbIncludeAllFilters.Text = "Include All Databases:";
        this.cbIncludeAllFilters.UseVisualStyleBackColor = true;
        this.cbIncludeAllFilters.CheckedChanged += new System.EventHandler(this.OnIncludeAllFiltersChanged);
        this.cbNotEqualFilter.AutoSize = true;
        this.cbNotEqualFilter.Checked = true;
        this.cbNotEqualFilter.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbNotEqualFilter.Location = new System.Drawing.Point(370, 8);
        this.cbNotEqualFilter.Name = "cbContainsFilter";
        this.cbNotEqualFilter.Size = new System.Drawing.Size(66, 73);
        this.cbNotEqualFilter.TabIndex = 10;
        this.cbNotEqualFilter.Text = "!=";
        this.cbNotEqualFilter.UseVisualStyleBackColor = true;
        this.cbNotEqualFilter.CheckedChanged += new System.EventHandler(this.OnNotEqualFilterChanged);
        this.cbContainsFilter.AutoSize = true;
        this.cbContainsFilter.Checked = true;
        this.cbContainsFilter.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbContainsFilter.Location = new System.Drawing.Point(371, 8);
        this.cbContainsFilter.Name = "cbEqualFilter";
        this.cbContainsFilter.Size = new System.Drawing.Size(372, 73);
        this.cbContainsFilter.TabIndex = 11;
        this.cbContainsFilter.Text = "Contains";
        this.cbContainsFilter.UseVisualStyleBackColor = true;
        this.cbContainsFilter.CheckedChanged += new System.EventHandler(this.OnContainsFilterChanged);
        this.cbEqualsFilter.AutoSize = true;
        this.cbEqualsFilter.Checked = true;
        this.cbEqualsFilter.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbEqualsFilter.Location = new System.Drawing.Point(371, 174);
        this.cbEqualsFilter.Name = "cbEqualsFilter";
        this.cbEqualsFilter.Size = new System.Drawing.Size(63, 73);
        this.cbEqualsFilter.TabIndex = 12;
        this.cbEqualsFilter.Text = "=";
        this.cbEqualsFilter.UseVisualStyleBackColor = true;
        this.cbEqualsFilter.CheckedChanged += new System.EventHandler(this.OnEqualsFilterChanged);
        this.cbRegExFilter.AutoSize = true;
        this.cbRegExFilter.Checked = true;
        this.cbRegExFilter.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbRegExFilter.Location = new System.Drawing.Point(160, 174);
        this.cbRegExFilter.Name = "cbRegExFilter";
        this.cbRegExFilter.Size = new System.Drawing.Size(130, 73);
        this.cbRegExFilter.TabIndex = 8;
        this.cbRegExFilter.Text = "RegEx:";
        this.cbRegExFilter.UseVisualStyleBackColor = true;
        this.cbRegExFilter.CheckedChanged += new System.EventHandler(this.OnRegExFilterChanged);
        this.cbStartsWithFilter.AutoSize = true;
        this.cbStartsWithFilter.Checked = true;
        this.cbStartsWithFilter.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbStartsWithFilter.Location = new System.Drawing.Point(370, 174);
        this.cbStartsWithFilter.Name = "cbStartsWithFilter";
        this.cbStartsWithFilter.Size = new System.Drawing.Size(56, 73);
        this.cbStartsWithFilter.TabIndex = 32;
        this.cbStartsWithFilter.Text = "^";
        this.cbStartsWithFilter.UseVisualStyleBackColor = true;
        this.cbStartsWithFilter.CheckedChanged += new System.EventHandler(this.OnStartsWithFilterChanged);
        this.cbCaseSensitiveFilter.AutoSize = true;
        this.cbCaseSensitiveFilter.Checked = true;
        this.cbCaseSensitiveFilter.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbCaseSensitiveFilter.Location = new System.Drawing.Point(160, 8);
        this.cbCaseSensitiveFilter.Name = "cbCaseSensitiveFilter";
        this.cbCaseSensitiveFilter.Size = new System.Drawing.Size(257, 73);
        this.cbCaseSensitiveFilter.TabIndex = 42;
        this.cbCaseSensitiveFilter.Text = "Case Sensitive";
        this.cbCaseSensitiveFilter.UseVisualStyleBackColor = true;
        this.cbCaseSensitiveFilter.CheckedChanged += new System.EventHandler(this.OnCaseSensitiveFilterChanged);
        this.lblFilter.AutoSize = true;
        this.lblFilter.Location = new System.Drawing.Point(373, 10);
        this.lblFilter.Name = "lblfilter";
        this.lblFilter.Size = new System.Drawing.Size(374, 13);
        this.lblFilter.TabIndex = 375;
        this.lblFilter.Text = "Filter: (* is wildcard, only applies to Contains)";
        this.pnlServer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
    | System.Windows.Forms.AnchorStyles.Left)
    | System.Windows.Forms.AnchorStyles.Right)));
        this.pnlServer.Controls.Add(this.scLeft);
        this.pnlServer.Location = new System.Drawing.Point(12, 170);
        this.pnlServer.Name = "pnlServer";
        this.pnlServer.Size = new System.Drawing.Size(209, 365);
        this.pnlServer.TabIndex = 376;
        this.scLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.scLeft.Dock = System.Windows.Forms.DockStyle.Fill;
        this.scLeft.Location = new System.Drawing.Point(0, 0);
        this.scLeft.Name = "scLeft";
        this.scLeft.Panel1.Controls.Add(cbIncludeAllDatabases);
        this.scLeft.Panel1.Controls.Add(this.dgServers);
        this.scLeft.Panel2.Controls.Add(this.dgServerEx);
        this.scLeft.Size = new System.Drawing.Size(209, 365);
        this.scLeft.SplitterDistance = 377;
        this.scLeft.TabIndex = 73;
        this.cbIncludeAllDatabases.AutoSize = true;
        this.cbIncludeAllDatabases.Checked = true;
        this.cbIncludeAllDatabases.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbIncludeAllDatabases.Location = new System.Drawing.Point(8, 6);
        this.cbIncludeAllDatabases.Name = "cbIncludeAll";
        this.cbIncludeAllDatabases.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.cbIncludeAllDatabases.Size = new System.Drawing.Size(15, 14);
        this.cbIncludeAllDatabases.TabIndex = 13;
        this.cbIncludeAllDatabases.UseVisualStyleBackColor = true;
        this.cbIncludeAllDatabases.CheckedChanged += new System.EventHandler(this.OnIncludeAllDatabasesChanged);
        this.dgServers.AllowUserToAddRows = false;
        this.dgServers.AllowUserToDeleteRows = false;
        this.dgServers.AllowUserToResizeRows = false;
        this.dgServers.BackgroundColor = System.Drawing.Color.White;
        this.dgServers.BorderStyle = System.Windows.Forms.BorderStyle.None;
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dgServers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
        this.dgServers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgServers.DefaultCellStyle = dataGridViewCellStyle5;
        this.dgServers.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgServers.Location = new System.Drawing.Point(0, 0);
        this.dgServers.MultiSelect = false;
        this.dgServers.Name = "dgServers";
        this.dgServers.ReadOnly = true;
        dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dgServers.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
        this.dgServers.RowHeadersVisible = false;
        this.dgServers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgServers.Size = new System.Drawing.Size(378, 328);
        this.dgServers.StandardTab = true;
        this.dgServers.TabIndex = 12;
        this.dgServers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnServersCellClick);
        this.dgServers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnServersKeyDown);
        this.dgServerEx.AllowUserToAddRows = false;
        this.dgServerEx.AllowUserToDeleteRows = false;
        this.dgServerEx.AllowUserToResizeRows = false;
        this.dgServerEx.BackgroundColor = System.Drawing.Color.White;
        this.dgServerEx.BorderStyle = System.Windows.Forms.BorderStyle.None;
        dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dgServerEx.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
        this.dgServerEx.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgServerEx.DefaultCellStyle = dataGridViewCellStyle8;
        this.dgServerEx.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgServerEx.Location = new System.Drawing.Point(0, 0);
        this.dgServerEx.MultiSelect = false;
        this.dgServerEx.Name = "dgServerEx";
        this.dgServerEx.ReadOnly = true;
        dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dgServerEx.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
        this.dgServerEx.RowHeadersVisible = false;
        this.dgServerEx.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgServerEx.Size = new System.Drawing.Size(345, 328);
        this.dgServerEx.StandardTab = true;
        this.dgServerEx.TabIndex = 15;
        this.dgServerEx.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnServerExCellClick);
        this.dgServerEx.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnServerExKeyDown);
        this.cbAppendCatalog.AutoSize = true;
        this.cbAppendCatalog.Location = new System.Drawing.Point(245, 122);
        this.cbAppendCatalog.Name = "cbAppendCatalog";
        this.cbAppendCatalog.Size = new System.Drawing.Size(256, 73);
        this.cbAppendCatalog.TabIndex = 3;
        this.cbAppendCatalog.Text = "Add user catalogs as search contexts";
        this.cbAppendCatalog.UseVisualStyleBackColor = true;
        AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(358, 379);
        this.Controls.Add(this.cbAppendCatalog);
        this.Controls.Add(this.btnOpenServerConnect);
        this.Controls.Add(this.cbFilters);
        this.Controls.Add(this.txtSearchValue);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.pnlFilterButtons);
        this.Controls.Add(this.gbServersConnect);
        KeyPreview = true;
        this.MinimumSize = new System.Drawing.Size(356, 282);
        this.Name = "fmFilterSearch";
        ShowIcon = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Smart Search";
        FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
        Load += new System.EventHandler(this.OnFormLoad);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
        this.gbServersConnect.ResumeLayout(false);
        this.gbServersConnect.PerformLayout();
        pnlServerEx.ResumeLayout(false);
        pnlServerEx.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgeaServers)).EndInit();
        this.pnlServer.ResumeLayout(false);
        this.scLeft.Panel1.ResumeLayout(false);
        this.scLeft.Panel1.PerformLayout();
        this.scLeft.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.scLeft)).EndInit();
        this.scLeft.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dgServers)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgServerEx)).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private bool MatchesSelectedSearch(SavedSearchItem a)
    {
        return a.GetName() == cbSmartSearch.Text;
    }
}
