/*
 * Shows a dialog for choosing databases on one SMO server to run a script against, and for keeping
 * named database selections ("saves") for that server. Saves are stored in the settings
 * singleton's DBSaves list as strings of the form server::name::flag::db1;db2. They appear in the
 * combobox as ScriptSet items, and each item remembers its position in that list. While a save is
 * selected, checking or unchecking a database updates that save's names. On closing, every save
 * and option is written back and the settings are saved. After ShowDialog, callers read the result
 * through GetCheckedDatabases, IsAllSelected, IsExecuteOnce and IsProgressTrackingEnabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

internal sealed class MultiTargetScriptForm : Form
{
    /// <summary>
    /// Server name taken from the SMO server. It is the first field of every save string and the
    /// filter applied when saves are loaded.
    /// </summary>
    private string serverName;
    /// <summary>
    /// Chooses the branch in ApplyEdit. btSaveAs_Click sets it to false (new save) and
    /// btSaveAsOk_Click sets it to true (rename the selected save).
    /// </summary>
    private bool editingExisting;
    /// <summary>
    /// System databases with Normal status, kept out of the checklist until
    /// chkShowSystemDbsInSelection is checked.
    /// </summary>
    private List<ConnectionTarget> systemDatabases = new List<ConnectionTarget>();
    /// <summary>
    /// Set from chkAddProgressTracking when Run is clicked and returned by IsAllSelected.
    /// </summary>
    private bool allSelected;
    private IContainer components;
    private CheckedListBox lbDatabases;
    private Label lblDatabaseSelectText;
    private Label lblSaveAs;
    private Button btOk;
    private ToolTip toolTip1;
    private CheckBox chkAllDatabases;
    private Label lblSelectDatabasesRdbMsg;
    private Panel dbSavesViewPanel;
    private ComboBox dbSavesCombobox;
    private CheckBox chkAddProgressTracking;
    private Button btEditDbSave;
    private Panel pnlSaveAs;
    private CheckBox chkShowSystemDbs;
    private Button btSaveAs;
    private Button btSaveAsOk;
    private TextBox tbEditScriptName;
    private Button btCancel;
    private CheckBox chkShowSystemDbsInSelection;
    private Label lblGoToDialogHint;
    private RadioButton rdbActiveCon;
    private RadioButton rdbOpenNewConnections;
    private CheckBox chkAddExecutionSummary;
    private LinkLabel lnkLblShowSelDbs;
    private ListView lstSelectedDatabases;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;

    // Nested Types
    private class ScriptSet
    {
        // Instance Fields
        public string Name;
        /// <summary>
        /// Picks the list written at close: SelectedNames when true, DatabaseNames when false. It
        /// is read from and set by chkShowSystemDbs.
        /// </summary>
        public bool TrackProgress;
        /// <summary>
        /// Live list that lbDatabases_ItemCheck changes while this save is selected in the
        /// combobox.
        /// </summary>
        public IList<string> DatabaseNames;
        /// <summary>
        /// Index of this save's string in DBSaves, or -1 for a save created in this dialog that is
        /// not stored yet.
        /// </summary>
        public int SavedIndex;
        /// <summary>
        /// Separate list from DatabaseNames. ApplyEdit resets it to a copy of DatabaseNames.
        /// </summary>
        public IList<string> SelectedNames;

        // Methods
        public override string ToString() { return Name; }
    }

    /// <summary>
    /// Overrides the dispose method to clean up the component list.
    /// </summary>
    /// <param name="disposing">A value indicating whether the method is called from the object's Dispose method or from the finalizer.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiTargetScriptForm));
        lbDatabases = new CheckedListBox();
        lblDatabaseSelectText = new Label();
        lblSaveAs = new Label();
        btOk = new Button();
        toolTip1 = new ToolTip(components);
        chkAddProgressTracking = new CheckBox();
        chkShowSystemDbs = new CheckBox();
        chkShowSystemDbsInSelection = new CheckBox();
        this.chkAddExecutionSummary = new CheckBox();
        chkAllDatabases = new CheckBox();
        lblSelectDatabasesRdbMsg = new Label();
        dbSavesViewPanel = new Panel();
        dbSavesCombobox = new ComboBox();
        btEditDbSave = new Button();
        pnlSaveAs = new Panel();
        btSaveAs = new Button();
        btSaveAsOk = new Button();
        tbEditScriptName = new TextBox();
        btCancel = new Button();
        lblGoToDialogHint = new Label();
        rdbActiveCon = new RadioButton();
        rdbOpenNewConnections = new RadioButton();
        this.lnkLblShowSelDbs = new LinkLabel();
        this.lstSelectedDatabases = new ListView();
        this.columnHeader1 = new ColumnHeader();
        this.columnHeader2 = new ColumnHeader();
        dbSavesViewPanel.SuspendLayout();
        this.SuspendLayout();

        // 
        // lbDatabases
        // 
        lbDatabases.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
        lbDatabases.BackColor = Color.White;
        lbDatabases.CheckOnClick = true;
        lbDatabases.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lbDatabases.ForeColor = SystemColors.ControlText;
        lbDatabases.FormattingEnabled = true;
        lbDatabases.IntegralHeight = false;
        lbDatabases.Location = new Point(12, 124);
        lbDatabases.Name = "lbDatabases";
        lbDatabases.Size = new Size(389, 390);
        lbDatabases.Sorted = true;
        lbDatabases.TabIndex = 0;
        lbDatabases.ItemCheck += this.lbDatabases_ItemCheck;

        // 
        // lblDatabaseSelectText
        // 
        lblDatabaseSelectText.AutoSize = true;
        lblDatabaseSelectText.BackColor = SystemColors.Control;
        lblDatabaseSelectText.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblDatabaseSelectText.ForeColor = SystemColors.ControlText;
        lblDatabaseSelectText.Location = new Point(9, 106);
        lblDatabaseSelectText.Name = "lblDatabaseSelectText";
        lblDatabaseSelectText.Size = new Size(391, 13);
        lblDatabaseSelectText.TabIndex = 1;
        lblDatabaseSelectText.Text = "Select the databases on which you want to run the script.";

        // 
        // lblSaveAs
        // 
        lblSaveAs.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
        lblSaveAs.AutoSize = true;
        lblSaveAs.BackColor = SystemColors.Control;
        lblSaveAs.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblSaveAs.ForeColor = SystemColors.ControlText;
        lblSaveAs.Location = new Point(9, 10);
        lblSaveAs.Name = "lblSaveAs";
        lblSaveAs.Size = new Size(139, 13);
        lblSaveAs.TabIndex = 3;
        lblSaveAs.Text = "Database Selection";

        // 
        // btOk
        // 
        btOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        btOk.BackColor = SystemColors.Control;
        btOk.DialogResult = DialogResult.OK;
        btOk.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        btOk.ImageAlign = ContentAlignment.MiddleLeft;
        btOk.Location = new Point(29, 392);
        btOk.Name = "btOk";
        btOk.Size = new Size(59, 97);
        btOk.TabIndex = 2;
        btOk.Text = "Run";
        btOk.UseVisualStyleBackColor = false;
        btOk.Click += this.btOk_Click;

        // 
        // toolTip1
        // 
        toolTip1.AutomaticDelay = 63;
        toolTip1.AutoPopDelay = 393;
        toolTip1.InitialDelay = 63;
        toolTip1.ReshowDelay = 20;

        // 
        // chkAddProgressTracking
        // 
        chkAddProgressTracking.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
        chkAddProgressTracking.AutoSize = true;
        chkAddProgressTracking.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        chkAddProgressTracking.Location = new Point(12, 394);
        chkAddProgressTracking.Name = "chkAddProgressTracking";
        chkAddProgressTracking.Size = new Size(395, 73);
        chkAddProgressTracking.TabIndex = 1;
        chkAddProgressTracking.Text = "Show execution progress of scripts on every database in a message box upon completion " +
            "of run";
        toolTip1.SetToolTip(chkAddProgressTracking, "Script progress is printed in a message box each time the script is executed to inform" +
                "ing you the current progress of the script execution");
        chkAddProgressTracking.UseVisualStyleBackColor = true;

        // 
        // chkShowSystemDbs
        // 
        chkShowSystemDbs.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        chkShowSystemDbs.AutoSize = true;
        chkShowSystemDbs.Enabled = false;
        chkShowSystemDbs.Location = new Point(396, 397);
        chkShowSystemDbs.Name = "chkShowSystemDbs";
        chkShowSystemDbs.RightToLeft = RightToLeft.Yes;
        chkShowSystemDbs.Size = new Size(74, 73);
        chkShowSystemDbs.TabIndex = 8;
        chkShowSystemDbs.Text = "Show system databases";
        toolTip1.SetToolTip(chkShowSystemDbs, resources.GetString("chkShowSystemDbs.ToolTip"));
        chkShowSystemDbs.UseVisualStyleBackColor = true;

        // 
        // chkShowSystemDbsInSelection
        // 
        chkShowSystemDbsInSelection.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
        chkShowSystemDbsInSelection.AutoSize = true;
        chkShowSystemDbsInSelection.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        chkShowSystemDbsInSelection.Location = new Point(12, 398);
        chkShowSystemDbsInSelection.Name = "chkShowSystemDbsInSelection";
        chkShowSystemDbsInSelection.Size = new Size(282, 73);
        chkShowSystemDbsInSelection.TabIndex = 89;
        chkShowSystemDbsInSelection.Text = "Show all system databases in the selection";
        toolTip1.SetToolTip(chkShowSystemDbsInSelection, "Script progress is printed in SSMS 'Messages' tab (log) each time the script is exe" +
                "cuted notifying you the current progress of the script execution");
        chkShowSystemDbsInSelection.UseVisualStyleBackColor = true;

        chkShowSystemDbsInSelection.CheckedChanged += this.chkShowSystemDbsInSelection_CheckedChanged;

        // 
        // chkAddExecutionSummaryToMessagesNoSmssQl
        // 
        this.chkAddExecutionSummary.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
        this.chkAddExecutionSummary.AutoSize = true;
        this.chkAddExecutionSummary.Checked = true;
        this.chkAddExecutionSummary.CheckState = CheckState.Checked;
        this.chkAddExecutionSummary.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.chkAddExecutionSummary.Location = new Point(12, 112);
        this.chkAddExecutionSummary.Name = "chkAddExecutionSummaryToMessagesNoSmssQl";
        this.chkAddExecutionSummary.Size = new Size(167, 73);
        this.chkAddExecutionSummary.TabIndex = 84;
        this.chkAddExecutionSummary.Text = "Add Execution Summary to Messages";
        toolTip1.SetToolTip(this.chkAddExecutionSummary, "Script progress is printed in SSMS 'Messages' tab (log) each time the script is exe" +
                "cuted notifying you the current progress of the script execution");
        this.chkAddExecutionSummary.UseVisualStyleBackColor = true;

        // 
        // chkAllDatabases
        // 
        chkAllDatabases.BackColor = Color.White;
        chkAllDatabases.CheckAlign = ContentAlignment.MiddleCenter;
        chkAllDatabases.FlatAppearance.BorderColor = Color.Black;
        chkAllDatabases.Location = new Point(-1, -1);
        chkAllDatabases.Name = "chkAllDatabases";
        chkAllDatabases.Size = new Size(20, 20);
        chkAllDatabases.TabIndex = 9;
        chkAllDatabases.UseVisualStyleBackColor = false;

        chkAllDatabases.CheckedChanged += this.chkAllDatabases_CheckedChanged;

        // 
        // lblSelectDatabasesRdbMsg
        // 
        lblSelectDatabasesRdbMsg.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
        lblSelectDatabasesRdbMsg.BackColor = Color.White;
        lblSelectDatabasesRdbMsg.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblSelectDatabasesRdbMsg.Location = new Point(16, -1);
        lblSelectDatabasesRdbMsg.Name = "lblSelectDatabasesRdbMsg";
        lblSelectDatabasesRdbMsg.Size = new Size(399, 119);
        lblSelectDatabasesRdbMsg.TabIndex = 13;
        lblSelectDatabasesRdbMsg.Text = "Run the script on selected databases. Select the databases to run the script using" +
            " the checkbox list at the bottom.";
        lblSelectDatabasesRdbMsg.TextAlign = ContentAlignment.MiddleLeft;

        lblSelectDatabasesRdbMsg.Click += this.lblSelectDatabasesRdbMsg_Click;

        // 
        // dbSavesViewPanel
        // 
        dbSavesViewPanel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
        dbSavesViewPanel.BackColor = Color.White;
        dbSavesViewPanel.BorderStyle = BorderStyle.FixedSingle;
        dbSavesViewPanel.Controls.Add(lblSelectDatabasesRdbMsg);
        dbSavesViewPanel.Controls.Add(chkAllDatabases);
        dbSavesViewPanel.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        dbSavesViewPanel.Location = new Point(12, 89);
        dbSavesViewPanel.Name = "dbSavesViewPanel";
        dbSavesViewPanel.Size = new Size(389, 89);
        dbSavesViewPanel.TabIndex = 14;

        // 
        // dbSavesCombobox
        // 
        dbSavesCombobox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
        dbSavesCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
        dbSavesCombobox.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        dbSavesCombobox.FormattingEnabled = true;
        dbSavesCombobox.Location = new Point(12, 110);
        dbSavesCombobox.Margin = new Padding(2);
        dbSavesCombobox.MaxDropDownItems = 15;
        dbSavesCombobox.Name = "dbSavesCombobox";
        dbSavesCombobox.Size = new Size(400, 53);
        dbSavesCombobox.TabIndex = 3;

        dbSavesCombobox.SelectedIndexChanged += this.dbSavesCombobox_SelectedIndexChanged;

        // 
        // btEditDbSave
        // 
        btEditDbSave.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        btEditDbSave.BackColor = SystemColors.Control;
        btEditDbSave.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        btEditDbSave.Location = new Point(332, 48);
        btEditDbSave.Name = "btEditDbSave";
        btEditDbSave.Size = new Size(170, 84);
        btEditDbSave.TabIndex = 7;
        btEditDbSave.Text = "Edit";
        btEditDbSave.UseVisualStyleBackColor = false;

        btEditDbSave.Click += this.btEditDbSave_Click;

        // 
        // pnlSaveAs
        // 
        pnlSaveAs.BackColor = Color.FromArgb(0, 124, 125);
        pnlSaveAs.Dock = DockStyle.Bottom;
        pnlSaveAs.Location = new Point(0, 71);
        pnlSaveAs.Margin = new Padding(2);
        pnlSaveAs.Name = "pnlSaveAs";
        pnlSaveAs.Size = new Size(401, 5);
        pnlSaveAs.TabIndex = 119;

        // 
        // btSaveAs
        // 
        btSaveAs.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        btSaveAs.BackColor = SystemColors.Control;
        btSaveAs.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        btSaveAs.Location = new Point(332, 24);
        btSaveAs.Name = "btSaveAs";
        btSaveAs.Size = new Size(170, 84);
        btSaveAs.TabIndex = 6;
        btSaveAs.Text = "Save As";
        btSaveAs.UseVisualStyleBackColor = false;

        btSaveAs.Click += this.btSaveAs_Click;

        // 
        // btSaveAsOk
        // 
        btSaveAsOk.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        btSaveAsOk.BackColor = SystemColors.Control;
        btSaveAsOk.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        btSaveAsOk.Location = new Point(277, 24);
        btSaveAsOk.Name = "btSaveAsOk";
        btSaveAsOk.Size = new Size(170, 84);
        btSaveAsOk.TabIndex = 5;
        btSaveAsOk.Text = "OK";
        btSaveAsOk.UseVisualStyleBackColor = false;

        btSaveAsOk.Click += this.btSaveAsOk_Click;

        // 
        // tbEditScriptName
        // 
        tbEditScriptName.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
        tbEditScriptName.Location = new Point(12, 110);
        tbEditScriptName.Name = "tbEditScriptName";
        tbEditScriptName.Size = new Size(400, 20);
        tbEditScriptName.TabIndex = 4;
        tbEditScriptName.Visible = false;

        tbEditScriptName.KeyUp += this.tbEditScriptName_KeyUp;

        // 
        // btCancel
        // 
        btCancel.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
        btCancel.BackColor = SystemColors.Control;
        btCancel.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        btCancel.Location = new Point(277, 24);
        btCancel.Name = "btCancel";
        btCancel.Size = new Size(170, 84);
        btCancel.TabIndex = 5;
        btCancel.Text = "Cancel";
        btCancel.UseVisualStyleBackColor = false;
        btCancel.Visible = false;

        btCancel.Click += this.btCancel_Click;

        // 
        // lblGoToDialogHint
        // 
        lblGoToDialogHint.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
        lblGoToDialogHint.AutoSize = true;
        lblGoToDialogHint.BackColor = SystemColors.Control;
        lblGoToDialogHint.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        lblGoToDialogHint.ForeColor = SystemColors.ControlText;
        lblGoToDialogHint.Location = new Point(129, 106);
        lblGoToDialogHint.Name = "lblGoToDialogHint";
        lblGoToDialogHint.Size = new Size(267, 13);
        lblGoToDialogHint.TabIndex = 20;
        lblGoToDialogHint.Text = "Open only new Tab or existing tab";

        // 
        // rdbActiveCon
        // 
        rdbActiveCon.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        rdbActiveCon.AutoSize = true;
        rdbActiveCon.Checked = true;
        rdbActiveCon.Location = new Point(402, 193);
        rdbActiveCon.Name = "rdbActiveCon";
        rdbActiveCon.RightToLeft = RightToLeft.Yes;
        rdbActiveCon.Size = new Size(403, 73);
        rdbActiveCon.TabIndex = 53;
        rdbActiveCon.TabStop = true;
        rdbActiveCon.Text = "Execute in active connection (creates new tab). No confirmation.";
        rdbActiveCon.UseVisualStyleBackColor = true;

        // 
        // rdbOpenNewConnections
        // 
        rdbOpenNewConnections.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        rdbOpenNewConnections.AutoSize = true;
        rdbOpenNewConnections.Location = new Point(404, 405);
        rdbOpenNewConnections.Name = "rdbOpenNewConnections";
        rdbOpenNewConnections.RightToLeft = RightToLeft.Yes;
        rdbOpenNewConnections.Size = new Size(86, 73);
        rdbOpenNewConnections.TabIndex = 22;
        rdbOpenNewConnections.Text = "Must open a new connection for each database";
        rdbOpenNewConnections.UseVisualStyleBackColor = true;

        // 
        // lnkLblShowSelDbs
        // 
        this.lnkLblShowSelDbs.ActiveLinkColor = Color.DarkRed;
        this.lnkLblShowSelDbs.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
        this.lnkLblShowSelDbs.BackColor = Color.White;
        this.lnkLblShowSelDbs.BorderStyle = BorderStyle.FixedSingle;
        this.lnkLblShowSelDbs.LinkColor = Color.DarkRed;
        this.lnkLblShowSelDbs.Location = new Point(132, 406);
        this.lnkLblShowSelDbs.Name = "lnkLblShowSelDbs";
        this.lnkLblShowSelDbs.Size = new Size(127, 53);
        this.lnkLblShowSelDbs.TabIndex = 110;
        this.lnkLblShowSelDbs.TabStop = true;
        this.lnkLblShowSelDbs.Text = "Show / Hide selected databases";
        this.lnkLblShowSelDbs.TextAlign = ContentAlignment.MiddleCenter;
        this.lnkLblShowSelDbs.Visible = false;
        this.lnkLblShowSelDbs.VisitedLinkColor = Color.DarkRed;
        this.lnkLblShowSelDbs.LinkClicked += this.lnkLblShowSelDbs_LinkClicked;

        // 
        // lstSelectedDatabases
        // 
        this.lstSelectedDatabases.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
        this.lstSelectedDatabases.BackColor = Color.WhiteSmoke;
        this.lstSelectedDatabases.BorderStyle = BorderStyle.FixedSingle;
        this.lstSelectedDatabases.Columns.AddRange(new[] { this.columnHeader1, this.columnHeader2 });
        this.lstSelectedDatabases.GridLines = true;
        this.lstSelectedDatabases.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        this.lstSelectedDatabases.HideSelection = false;
        this.lstSelectedDatabases.Location = new Point(132, 260);
        this.lstSelectedDatabases.MultiSelect = false;
        this.lstSelectedDatabases.Name = "lstSelectedDatabases";
        this.lstSelectedDatabases.Size = new Size(127, 165);
        this.lstSelectedDatabases.TabIndex = 262;
        this.lstSelectedDatabases.UseCompatibleStateImageBehavior = false;
        this.lstSelectedDatabases.View = System.Windows.Forms.View.Details;
        this.lstSelectedDatabases.Visible = false;

        this.lstSelectedDatabases.ItemSelectionChanged += this.lstSelectedDatabases_ItemSelectionChanged;

        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "Status";
        this.columnHeader1.Width = 63;

        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = "Database";
        this.columnHeader2.Width = 334;

        // 
        // MultiTargetScriptForm
        // 
        AutoScaleDimensions = new SizeF(8.25f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(401, 407);
        Controls.Add(lstSelectedDatabases);
        Controls.Add(lnkLblShowSelDbs);
        Controls.Add(chkAddExecutionSummary);
        Controls.Add(rdbOpenNewConnections);
        Controls.Add(rdbActiveCon);
        Controls.Add(lblGoToDialogHint);
        Controls.Add(chkShowSystemDbsInSelection);
        Controls.Add(btSaveAsOk);
        Controls.Add(pnlSaveAs);
        Controls.Add(btEditDbSave);
        Controls.Add(chkAddProgressTracking);
        Controls.Add(lbDatabases);
        Controls.Add(dbSavesViewPanel);
        Controls.Add(btOk);
        Controls.Add(lblSaveAs);
        Controls.Add(lblDatabaseSelectText);
        Controls.Add(btSaveAs);
        Controls.Add(chkShowSystemDbs);
        Controls.Add(btCancel);
        Controls.Add(dbSavesCombobox);
        Controls.Add(tbEditScriptName);
        MinimumSize = new Size(284, 408);
        Name = "RunScriptOnMultipleDatabasesDialog";
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Run script on multiple databases";

        FormClosing += this.MultiTargetScriptForm_FormClosing;

        dbSavesViewPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// LoadDatabases must run before LoadDatabaseSaves, because selecting index 0 there triggers
    /// SelectedIndexChanged, which walks the checklist. The settings hold ints, and
    /// Convert.ToBoolean maps any nonzero value to true. Checking chkShowSystemDbsInSelection here
    /// raises its handler, which adds the system databases to the list.
    /// </summary>
    public MultiTargetScriptForm(Server server)
    {
        this.serverName = server.Name;
        this.InitializeComponent();
        this.lblGoToDialogHint.Text = this.serverName;
        this.LoadDatabases(server);
        this.LoadDatabaseSaves();
        this.chkAddExecutionSummary.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking);
        this.chkShowSystemDbsInSelection.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs);
        this.chkAddProgressTracking.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb);
        this.rdbOpenNewConnections.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption);
        this.rdbActiveCon.Checked = !this.rdbOpenNewConnections.Checked;
        this.lstSelectedDatabases.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
    }

    /// <summary>
    /// Index 0 is the string "(none)", so GetSelectedSet returns null there and database checks no
    /// longer update any save.
    /// </summary>
    private void LoadDatabaseSaves()
    {
        dbSavesCombobox.Items.Clear();
        dbSavesCombobox.Items.Add("(none)");
        for (int i = 0; i < RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Count; i++)
        {
            // Each entry needs at least three "::" parts. An entry for this server with fewer
            // parts fails when the missing fields are read.
            List<string> list = RunScriptOnMultipleTargetsSettings.Instance().DBSaves[i].Split(new[] { "::" }, StringSplitOptions.None).ToList<string>();
            if (list[0] == this.serverName)
            {
                // Upgrades three-part entries in place. For example, "SRV::Nightly::a;b" becomes
                // "SRV::Nightly::False::a;b" and is written back to DBSaves[i].
                if (list.Count == 3)
                {
                    list.Insert(2, "False");
                    RunScriptOnMultipleTargetsSettings.Instance().DBSaves[i] = list[0] + "::" + list[1] + "::" + list[2] + "::" + list[3];
                }
                ScriptSet lse = new ScriptSet
                             {
                                 SavedIndex = i,
                                 Name = list[1],
                                 TrackProgress = list[2] != "False"
                             };
                // RemoveEmptyEntries drops blanks, so "a;;b" yields a and b, and an empty list
                // field yields no names.
                List<string> list2 = list[3].Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                lse.DatabaseNames = new List<string>(list2);
                lse.SelectedNames = list2;
                dbSavesCombobox.Items.Add(lse);
            }
        }
        dbSavesCombobox.SelectedIndex = 0;
        chkAllDatabases.Checked = false;
        chkShowSystemDbs.Checked = false;
    }

    private void LoadDatabases(Server server)
    {
        // Fetches Status and IsSystemObject together with the Databases collection, because both
        // are read for every database below.
        server.SetDefaultInitFields(typeof(Database), new[] { "Status", "IsSystemObject" });
        foreach (Database lsmo in server.Databases)
        {
            // A database whose Status lacks the Normal flag cannot be selected. It is only listed,
            // with its status text, in the hidden status view.
            if ((lsmo.Status & DatabaseStatus.Normal) != DatabaseStatus.Normal)
            {
                ListViewItem listViewItem = new ListViewItem(lsmo.Name);
                listViewItem.SubItems.Add(lsmo.Status.ToString());
                lstSelectedDatabases.Items.Add(listViewItem);
                continue;
            }
            ConnectionTarget lco = new ConnectionTarget(server.Name, lsmo.Name);
            // Normal system databases are held back, and every other normal database goes into the
            // sorted checklist.
            if (lsmo.IsSystemObject)
            {
                systemDatabases.Add(lco);
                continue;
            }
            lbDatabases.Items.Add(lco);
        }
        // The show/hide link appears only when at least one non-normal database was found.
        if (this.lstSelectedDatabases.Items.Count > 0)
        {
            this.lstSelectedDatabases.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.lstSelectedDatabases.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.lnkLblShowSelDbs.Visible = true;
        }
    }

    public List<ConnectionTarget> GetCheckedDatabases()
    {
        // Returns the checked entries in the checklist's sorted order, including system databases
        // if they are shown and checked.
        return (lbDatabases.CheckedItems.OfType<ConnectionTarget>()).ToList<ConnectionTarget>();
    }

    private ScriptSet GetSelectedSet()
    {
        return this.dbSavesCombobox.SelectedItem as ScriptSet;
    }

    public bool IsAllSelected()
    {
        return allSelected;
    }

    private void SetAllSelected(bool value)
    {
        this.allSelected = value;
    }

    public bool IsExecuteOnce()
    {
        // True when the "active connection" option is chosen, false when a new connection per
        // database is requested.
        return this.rdbActiveCon.Checked;
    }

    public bool IsProgressTrackingEnabled()
    {
        return this.chkAddExecutionSummary.Checked;
    }

    /// <summary>
    /// Switches between the save-picker view and the name-entry view. chkShowSystemDbs is enabled
    /// only while entering a name, and its state becomes the save's flag in ApplyEdit.
    /// </summary>
    private void SetEditMode(bool value)
    {
        this.dbSavesCombobox.Visible = !value;
        this.chkShowSystemDbs.Enabled = value;
        this.tbEditScriptName.Visible = value;
        this.btSaveAsOk.Visible = !value;
        this.btSaveAs.Visible = !value;
        this.btEditDbSave.Visible = !value;
        this.btCancel.Visible = value;
        this.tbEditScriptName.Focus();
    }

    /// <summary>
    /// Each SetItemChecked raises ItemCheck, so if a save is selected, its DatabaseNames gains or
    /// loses every listed name.
    /// </summary>
    private void CheckAllDatabases(bool isChecked)
    {
        for (int i = 0; (i < this.lbDatabases.Items.Count); i += 1)
        {
            this.lbDatabases.SetItemChecked(i, isChecked);
        }
    }

    /// <summary>
    /// Called on Enter in the name box and by the Cancel button; both commit the typed name.
    /// </summary>
    private void ApplyEdit()
    {
        if (this.editingExisting)
        {
            int selectedIndex = this.dbSavesCombobox.SelectedIndex;
            ScriptSet item = this.GetSelectedSet();
            // Removing the item and inserting it again at the same index makes the combobox show
            // the new name from ToString. Reselecting it raises SelectedIndexChanged, which
            // rechecks the list from DatabaseNames.
            this.dbSavesCombobox.Items.Remove(item);
            item.Name = this.tbEditScriptName.Text;
            item.TrackProgress = chkShowSystemDbs.Checked;
            item.SelectedNames = new List<string>(item.DatabaseNames);
            this.dbSavesCombobox.Items.Insert(selectedIndex, item);
            this.dbSavesCombobox.SelectedIndex = selectedIndex;
        }
        else
        {
            // A new save takes the names that are checked right now. SavedIndex -1 makes the
            // closing handler append it to DBSaves.
            List<string> list = this.GetCheckedDatabases().Select(target => target.GetDatabaseName()).ToList<string>();
            ScriptSet item = new ScriptSet
            {
                Name = this.tbEditScriptName.Text,
                TrackProgress = chkShowSystemDbs.Checked,
                SavedIndex = -1,
                SelectedNames = new List<string>(list),
                DatabaseNames = list
            };
            var index = this.dbSavesCombobox.Items.Add(item);
            this.dbSavesCombobox.SelectedIndex = index;
        }
        this.SetEditMode(false);
    }

    /// <summary>
    /// ItemCheck fires before the state changes, so the new state comes from e.NewValue. The
    /// Contains checks keep DatabaseNames free of duplicates. With "(none)" selected, nothing is
    /// recorded.
    /// </summary>
    private void lbDatabases_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (this.GetSelectedSet() != null)
        {
            ConnectionTarget listItem = (sender as CheckedListBox).Items[e.Index] as ConnectionTarget;
            if (e.NewValue == CheckState.Checked)
            {
                if (!(this.GetSelectedSet().DatabaseNames.Contains(listItem.GetDatabaseName())))
                {
                    this.GetSelectedSet().DatabaseNames.Add(listItem.GetDatabaseName());
                }
            }
            else if (this.GetSelectedSet().DatabaseNames.Contains(listItem.GetDatabaseName()))
            {
                this.GetSelectedSet().DatabaseNames.Remove(listItem.GetDatabaseName());
            }
        }
    }

    private void chkAllDatabases_CheckedChanged(object sender, EventArgs e)
    {
        this.CheckAllDatabases((sender as CheckBox).Checked);
    }

    private void dbSavesCombobox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.GetSelectedSet() != null)
        {
            this.chkShowSystemDbs.Checked = this.GetSelectedSet().TrackProgress;
            // If the save names a hidden system database, checking the box first adds those
            // databases to the list so the loop below can check them.
            if (!this.chkShowSystemDbsInSelection.Checked)
            {
                foreach (var item in this.GetSelectedSet().DatabaseNames)
                {
                    if (this.systemDatabases.Any(target => target.GetDatabaseName() == item))
                    {
                        this.chkShowSystemDbsInSelection.Checked = true;
                        break;
                    }
                }
            }
            // Every entry is set checked or unchecked to match the save. The resulting ItemCheck
            // events re-add or remove names already in that state, so DatabaseNames stays
            // unchanged. Names that are not in the list stay in it too.
            for (int i = 0; (i < this.lbDatabases.Items.Count); i += 1)
            {
                ConnectionTarget listItem = this.lbDatabases.Items[i] as ConnectionTarget;
                if (this.GetSelectedSet().DatabaseNames.Contains(listItem.GetDatabaseName()))
                {
                    this.lbDatabases.SetItemChecked(i, true);
                }
                else
                {
                    this.lbDatabases.SetItemChecked(i, false);
                }
            }
        }
        else
        {
            this.CheckAllDatabases(false);
        }
    }

    private void btEditDbSave_Click(object sender, EventArgs e)
    {
        // Goes ahead unless the answer is No. The selected save is then deleted from the combobox
        // and from DBSaves, and the settings are saved at once.
        if (((this.dbSavesCombobox.Text != "") && (this.GetSelectedSet() != null)) && (MessageBox.Show("Edit existing database save \"" + this.dbSavesCombobox.Text + "\"?", "Edit existing database save", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No))
        {
            ScriptSet removed = this.GetSelectedSet();
            if (removed.SavedIndex >= 0)
            {
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves.RemoveAt(removed.SavedIndex);
                // Later saves move down one slot so their indexes still match their strings. For
                // example, removing index 2 turns a save at index 4 into index 3.
                foreach (ScriptSet other in this.dbSavesCombobox.Items.OfType<ScriptSet>())
                {
                    if (other.SavedIndex > removed.SavedIndex)
                    {
                        other.SavedIndex--;
                    }
                }
            }
            this.dbSavesCombobox.Items.Remove(removed);
            this.dbSavesCombobox.SelectedIndex = 0;
            RunScriptOnMultipleTargetsSettings.Instance().Save();
        }
    }

    private void btSaveAs_Click(object sender, EventArgs e)
    {
        this.SetEditMode(true);
        // Switching to "(none)" before clearing checks keeps the previously selected save's names
        // intact, because ItemCheck does nothing without a selected save.
        this.dbSavesCombobox.SelectedIndex = 0;
        this.chkAllDatabases.Checked = false;
        this.CheckAllDatabases(false);
        this.editingExisting = false;
    }

    /// <summary>
    /// Enters name editing for the selected save, prefilled with its name. Nothing happens when
    /// "(none)" is selected.
    /// </summary>
    private void btSaveAsOk_Click(object sender, EventArgs e)
    {
        if (this.GetSelectedSet() != null)
        {
            this.SetEditMode(true);
            tbEditScriptName.Text = this.GetSelectedSet().Name;
            this.editingExisting = true;
        }
    }

    private void btCancel_Click(object sender, EventArgs e)
    {
        this.ApplyEdit();
    }

    /// <summary>
    /// btOk closes with OK through its DialogResult. When nothing is checked, the result is
    /// switched to Cancel.
    /// </summary>
    private void btOk_Click(object sender, EventArgs e)
    {
        this.SetAllSelected(chkAddProgressTracking.Checked);
        if (this.GetCheckedDatabases().Count == 0)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// Runs on every close, whatever the dialog result. For example, server SRV, save Nightly, flag
    /// false and names {b, a} give "SRV::Nightly::False::a;b", with the names sorted. Saves with
    /// SavedIndex -1 are appended, and the others overwrite their slots.
    /// </summary>
    private void MultiTargetScriptForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        foreach (ScriptSet lse in this.dbSavesCombobox.Items.OfType<ScriptSet>())
        {
            string str2 = this.serverName + "::" + lse.Name + "::{0}::{1}";
            if (lse.TrackProgress)
            {
                str2 = string.Format(str2, "True", string.Join(";", lse.SelectedNames.OrderBy(name => name).ToArray()));
            }
            else
            {
                str2 = string.Format(str2, "False", string.Join(";", lse.DatabaseNames.OrderBy(name => name).ToArray()));
            }
            if (lse.SavedIndex == -1)
            {
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Add(str2);
            }
            else
            {
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves[lse.SavedIndex] = str2;
            }
        }
        // Options are stored as 1 or 0, using the same pairing of setting and checkbox that the
        // constructor reads.
        RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking = Convert.ToInt32(chkAddExecutionSummary.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs = Convert.ToInt32(chkShowSystemDbsInSelection.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb = Convert.ToInt32(chkAddProgressTracking.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption = Convert.ToInt32(rdbOpenNewConnections.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().Save();
    }

    private void tbEditScriptName_KeyUp(object sender, KeyEventArgs e)
    {
        if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Return))
        {
            this.ApplyEdit();
        }
    }

    /// <summary>
    /// Shown system databases are added with the current state of the select-all box.
    /// </summary>
    private void chkShowSystemDbsInSelection_CheckedChanged(object sender, EventArgs e)
    {
        bool allChecked = this.chkAllDatabases.Checked;
        if ((sender as CheckBox).Checked)
        {
            foreach (ConnectionTarget target in this.systemDatabases)
            {
                if (!this.lbDatabases.Items.Contains(target))
                {
                    this.lbDatabases.Items.Add(target, allChecked);
                }
            }
        }
        else
        {
            foreach (ConnectionTarget target in this.systemDatabases)
            {
                if (this.lbDatabases.Items.Contains(target))
                {
                    int index = this.lbDatabases.Items.IndexOf(target);
                    // The handler is detached while the entry is unchecked, so hiding system
                    // databases does not strip their names from the selected save.
                    this.lbDatabases.ItemCheck -= this.lbDatabases_ItemCheck;
                    this.lbDatabases.SetItemChecked(index, false);
                    this.lbDatabases.ItemCheck += this.lbDatabases_ItemCheck;
                    this.lbDatabases.Items.Remove(target);
                }
            }
        }
    }

    private void lblSelectDatabasesRdbMsg_Click(object sender, EventArgs e)
    {
        // Clicking the panel text toggles the select-all box, whose own handler then checks or
        // unchecks every entry.
        this.chkAllDatabases.Checked = !this.chkAllDatabases.Checked;
    }

    private void lnkLblShowSelDbs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.lstSelectedDatabases.Visible = !this.lstSelectedDatabases.Visible;
    }

    private void lstSelectedDatabases_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        // Cancels every selection at once, so the status list can only be viewed.
        if (e.IsSelected)
        {
            e.Item.Selected = false;
        }
    }
}
