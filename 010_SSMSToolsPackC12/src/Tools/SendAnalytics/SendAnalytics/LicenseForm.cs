/*
 * A WinForms dialog that lets the user act on a license through a C12LicenseChecker. Each of four
 * buttons calls one checker method inside try/catch and writes either a success text or an error
 * report into the read-only message box. The texts are built from StringTable entries and, on
 * failure, the exception message. The close button stores the show-at-startup checkbox state in
 * the shared C12LicensingSettings instance. InitializeComponent builds the layout with sizes,
 * positions and texts read from ConstantLookup and StringTable, and wires the click and Load
 * handlers.
 */
using System;
using System.Windows.Forms;

using SSMSToolsPackFeatures.Licensing;

internal sealed partial class LicenseForm : Form
{
    #region fields

    /// <summary>
    /// Shared by every button handler; its forceRefresh and productCode fields also feed the
    /// activation and reload error texts.
    /// </summary>
    private C12LicenseChecker licenseChecker;
    private System.ComponentModel.IContainer components;
    private TabPage tabPage;
    private CheckBox showAtStartupCheckBox;
    private Panel contentPanel;
    private Button trialButton;
    private Label trialLabel;
    private TextBox messageTextBox;
    private Panel keyPanel;
    private TextBox keyTextBox;
    private Button activateButton;
    private Button reloadButton;
    private Button getLicenseButton;
    private Label activateLabel;
    private Panel trialPanel;
    private Panel reloadPanel;
    private Label reloadLabel;
    private Panel activatePanel;
    private Panel getLicensePanel;
    private Label getLicenseLabel;
    private DataGridView licenseGrid;
    private Button closeButton;
    private Panel bottomPanel;
    private Label infoLabel;
    private DataGridViewTextBoxColumn nameColumn;
    private DataGridViewTextBoxColumn valueColumn;

    #endregion

    #region methods

    /// <summary>
    /// Runs as the form closes, since closeButton carries DialogResult.OK; the checkbox value is
    /// set on the settings instance first and then persisted by Save.
    /// </summary>
    private void CloseButton_Click(object sender, EventArgs e)
    {
        C12LicensingSettings.GetInstance().ShowAtStartup = showAtStartupCheckBox.Checked;
        C12LicensingSettings.GetInstance().Save();
    }

    /// <summary>
    /// Only the failure path writes a message; on success the text box keeps whatever it showed
    /// before.
    /// </summary>
    private void GetLicenseButton_Click(object sender, EventArgs e)
    {
        try
        {
            licenseChecker.First();
        }
        catch (Exception ex)
        {
            messageTextBox.Text = StringTable.Get(45402) + Environment.NewLine + StringTable.Get(45323) + Environment.NewLine + Environment.NewLine + StringTable.Get(45360) + Environment.NewLine + ex.Message;
        }
    }

    private void TrialButton_Click(object sender, EventArgs e)
    {
        try
        {
            licenseChecker.Third();
            messageTextBox.Text = StringTable.Get(45761) + Environment.NewLine + StringTable.Get(45804);
        }
        catch (Exception ex)
        {
            messageTextBox.Text = ex.Message;
        }
    }

    /// <summary>
    /// The key must parse as a Guid before the checker sees it, so a blank or malformed key stops
    /// here with a message and no call. The raw text, not the parsed value, is what gets passed on.
    /// </summary>
    private void ActivateButton_Click(object sender, EventArgs e)
    {
        if (!Guid.TryParse(keyTextBox.Text, out Guid licenseKey))
        {
            messageTextBox.Text = StringTable.Get(45704) + Environment.NewLine + StringTable.Get(45745);
            return;
        }
        try
        {
            licenseChecker.ActivateLicense(keyTextBox.Text);
            messageTextBox.Text = StringTable.Get(45651) + Environment.NewLine + StringTable.Get(45695);
        }
        catch (Exception ex)
        {
            messageTextBox.Text = StringTable.Get(45609) + Environment.NewLine + StringTable.Get(46041) + Environment.NewLine;
            // The forceRefresh flag picks which lead-in string comes before the key; both variants
            // then append the product code.
            if (licenseChecker.forceRefresh)
                messageTextBox.Text = messageTextBox.Text + StringTable.Get(45973) + keyTextBox.Text + StringTable.Get(45892) + licenseChecker.productCode;
            else
                messageTextBox.Text = messageTextBox.Text + StringTable.Get(45891) + keyTextBox.Text + StringTable.Get(45892) + licenseChecker.productCode;
            messageTextBox.Text += Environment.NewLine + Environment.NewLine + StringTable.Get(45936);
            messageTextBox.Text = messageTextBox.Text + Environment.NewLine + StringTable.Get(45857);
            messageTextBox.Text = messageTextBox.Text + Environment.NewLine + ex.Message;
        }
    }

    /// <summary>
    /// On failure the message names the product code and ends with the exception text, so the
    /// checker's own reason is shown.
    /// </summary>
    private void ReloadButton_Click(object sender, EventArgs e)
    {
        try
        {
            licenseChecker.ReloadLicense();
            messageTextBox.Text = StringTable.Get(45878) + Environment.NewLine + StringTable.Get(44242);
        }
        catch (Exception ex)
        {
            messageTextBox.Text = StringTable.Get(44172) + Environment.NewLine;
            messageTextBox.Text = messageTextBox.Text + StringTable.Get(44220) + licenseChecker.productCode;
            messageTextBox.Text = messageTextBox.Text + Environment.NewLine + Environment.NewLine + StringTable.Get(44129);
            messageTextBox.Text = messageTextBox.Text + Environment.NewLine + ex.Message;
        }
    }

    /// <summary>
    /// Clearing the current cell stops the grid from showing a preselected first cell when the form
    /// opens.
    /// </summary>
    private void LicenseForm_Load(object sender, EventArgs e)
    {
        licenseGrid.CurrentCell = null;
    }

    /// <summary>
    /// Disposes the designer components only on an explicit dispose, not from a finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended on each container before children are configured and resumed at the end,
    /// so positions are computed once. The grid's BeginInit/EndInit pair does the same for its
    /// column setup, and new controls belong inside that bracket.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle nameColumnStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle valueColumnStyle = new DataGridViewCellStyle();
        tabPage = new TabPage();
        showAtStartupCheckBox = new CheckBox();
        contentPanel = new Panel();
        infoLabel = new Label();
        reloadPanel = new Panel();
        reloadLabel = new Label();
        reloadButton = new Button();
        getLicensePanel = new Panel();
        getLicenseButton = new Button();
        getLicenseLabel = new Label();
        messageTextBox = new TextBox();
        licenseGrid = new DataGridView();
        nameColumn = new DataGridViewTextBoxColumn();
        valueColumn = new DataGridViewTextBoxColumn();
        trialPanel = new Panel();
        trialLabel = new Label();
        trialButton = new Button();
        activatePanel = new Panel();
        keyPanel = new Panel();
        keyTextBox = new TextBox();
        activateButton = new Button();
        activateLabel = new Label();
        closeButton = new Button();
        bottomPanel = new Panel();
        contentPanel.SuspendLayout();
        reloadPanel.SuspendLayout();
        getLicensePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)licenseGrid).BeginInit();
        trialPanel.SuspendLayout();
        activatePanel.SuspendLayout();
        keyPanel.SuspendLayout();
        SuspendLayout();
        tabPage.Location = new System.Drawing.Point(4, ConstantLookup.GetInt(84));
        tabPage.Name = StringTable.Get(44150);
        tabPage.Padding = new System.Windows.Forms.Padding(3);
        tabPage.Size = new System.Drawing.Size(ConstantLookup.GetInt(421), ConstantLookup.GetInt(447));
        tabPage.TabIndex = 0;
        tabPage.Text = StringTable.Get(44036);
        tabPage.UseVisualStyleBackColor = true;
        showAtStartupCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        showAtStartupCheckBox.AutoSize = true;
        showAtStartupCheckBox.Location = new System.Drawing.Point(ConstantLookup.GetInt(49), ConstantLookup.GetInt(138));
        showAtStartupCheckBox.Name = StringTable.Get(44043);
        showAtStartupCheckBox.Size = new System.Drawing.Size(ConstantLookup.GetInt(33), ConstantLookup.GetInt(73));
        showAtStartupCheckBox.TabIndex = 8;
        showAtStartupCheckBox.Text = StringTable.Get(44058);
        showAtStartupCheckBox.UseVisualStyleBackColor = true;
        contentPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(24);
        contentPanel.Controls.Add(infoLabel);
        contentPanel.Controls.Add(reloadPanel);
        contentPanel.Controls.Add(getLicensePanel);
        contentPanel.Controls.Add(messageTextBox);
        contentPanel.Controls.Add(licenseGrid);
        contentPanel.Controls.Add(trialPanel);
        contentPanel.Controls.Add(activatePanel);
        contentPanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(49), ConstantLookup.GetInt(49));
        contentPanel.Name = StringTable.Get(44488);
        contentPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(448), ConstantLookup.GetInt(379));
        contentPanel.TabIndex = ConstantLookup.GetInt(449);
        infoLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        infoLabel.AutoSize = true;
        infoLabel.Location = new System.Drawing.Point(ConstantLookup.GetInt(415), ConstantLookup.GetInt(151));
        infoLabel.Name = StringTable.Get(44497);
        infoLabel.Size = new System.Drawing.Size(ConstantLookup.GetInt(76), ConstantLookup.GetInt(28));
        infoLabel.TabIndex = ConstantLookup.GetInt(391);
        infoLabel.Text = StringTable.Get(44510);
        infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        reloadPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        reloadPanel.BackColor = System.Drawing.SystemColors.Control;
        reloadPanel.Controls.Add(reloadLabel);
        reloadPanel.Controls.Add(reloadButton);
        reloadPanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(433), ConstantLookup.GetInt(450));
        reloadPanel.Name = StringTable.Get(44521);
        reloadPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(107), ConstantLookup.GetInt(63));
        reloadPanel.TabIndex = ConstantLookup.GetInt(283);
        reloadLabel.Location = new System.Drawing.Point(ConstantLookup.GetInt(451), ConstantLookup.GetInt(336));
        reloadLabel.Name = StringTable.Get(44529);
        reloadLabel.Size = new System.Drawing.Size(ConstantLookup.GetInt(451), ConstantLookup.GetInt(250));
        reloadLabel.TabIndex = ConstantLookup.GetInt(452);
        reloadLabel.Text = StringTable.Get(44542);
        reloadLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        reloadButton.BackColor = System.Drawing.SystemColors.Control;
        reloadButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        reloadButton.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(10), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        reloadButton.ForeColor = System.Drawing.SystemColors.ControlText;
        reloadButton.Location = new System.Drawing.Point(0, 0);
        reloadButton.Margin = new System.Windows.Forms.Padding(2);
        reloadButton.Name = StringTable.Get(44462);
        reloadButton.Size = new System.Drawing.Size(ConstantLookup.GetInt(337), ConstantLookup.GetInt(63));
        reloadButton.TabIndex = 6;
        reloadButton.Text = StringTable.Get(44472);
        reloadButton.UseVisualStyleBackColor = false;
        reloadButton.Click += ReloadButton_Click;
        getLicensePanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        getLicensePanel.BackColor = System.Drawing.SystemColors.Control;
        getLicensePanel.Controls.Add(getLicenseButton);
        getLicensePanel.Controls.Add(getLicenseLabel);
        getLicensePanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(433), ConstantLookup.GetInt(168));
        getLicensePanel.Name = StringTable.Get(44383);
        getLicensePanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(107), ConstantLookup.GetInt(63));
        getLicensePanel.TabIndex = ConstantLookup.GetInt(283);
        getLicenseButton.BackColor = System.Drawing.Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        getLicenseButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        getLicenseButton.FlatStyle = FlatStyle.Flat;
        getLicenseButton.Font = new System.Drawing.Font(StringTable.Get(44388), ConstantLookup.GetFloat(12), System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        getLicenseButton.ForeColor = System.Drawing.Color.White;
        getLicenseButton.Location = new System.Drawing.Point(0, 0);
        getLicenseButton.Margin = new System.Windows.Forms.Padding(2);
        getLicenseButton.Name = StringTable.Get(44396);
        getLicenseButton.Size = new System.Drawing.Size(ConstantLookup.GetInt(337), ConstantLookup.GetInt(63));
        getLicenseButton.TabIndex = 5;
        getLicenseButton.Text = StringTable.Get(44405);
        getLicenseButton.UseVisualStyleBackColor = false;
        getLicenseButton.Click += GetLicenseButton_Click;
        getLicenseLabel.Location = new System.Drawing.Point(ConstantLookup.GetInt(451), ConstantLookup.GetInt(62));
        getLicenseLabel.Name = StringTable.Get(44292);
        getLicenseLabel.Size = new System.Drawing.Size(ConstantLookup.GetInt(103), ConstantLookup.GetInt(262));
        getLicenseLabel.TabIndex = ConstantLookup.GetInt(391);
        getLicenseLabel.Text = StringTable.Get(44301);
        getLicenseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        messageTextBox.Anchor = (AnchorStyles)ConstantLookup.GetInt(47);
        messageTextBox.BackColor = System.Drawing.Color.White;
        messageTextBox.BorderStyle = BorderStyle.FixedSingle;
        messageTextBox.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        messageTextBox.ForeColor = System.Drawing.Color.DarkRed;
        messageTextBox.Location = new System.Drawing.Point(0, ConstantLookup.GetInt(450));
        messageTextBox.Multiline = true;
        messageTextBox.Name = StringTable.Get(44326);
        messageTextBox.ReadOnly = true;
        messageTextBox.Size = new System.Drawing.Size(ConstantLookup.GetInt(348), ConstantLookup.GetInt(217));
        messageTextBox.TabIndex = 7;
        licenseGrid.AllowUserToAddRows = false;
        licenseGrid.AllowUserToDeleteRows = false;
        licenseGrid.AllowUserToResizeRows = false;
        alternatingRowsStyle.BackColor = System.Drawing.Color.FromArgb(ConstantLookup.GetInt(127), ConstantLookup.GetInt(127), ConstantLookup.GetInt(127));
        alternatingRowsStyle.ForeColor = System.Drawing.Color.Black;
        licenseGrid.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
        licenseGrid.Anchor = (AnchorStyles)ConstantLookup.GetInt(24);
        licenseGrid.BackgroundColor = System.Drawing.Color.White;
        licenseGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
        columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
        columnHeadersStyle.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        columnHeadersStyle.WrapMode = DataGridViewTriState.True;
        licenseGrid.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
        licenseGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        licenseGrid.ColumnHeadersVisible = false;
        licenseGrid.Columns.AddRange(new DataGridViewColumn[] { nameColumn, valueColumn });
        defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
        defaultCellStyle.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        defaultCellStyle.WrapMode = DataGridViewTriState.False;
        licenseGrid.DefaultCellStyle = defaultCellStyle;
        licenseGrid.Location = new System.Drawing.Point(0, 0);
        licenseGrid.Name = StringTable.Get(44342);
        licenseGrid.ReadOnly = true;
        rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        rowHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
        rowHeadersStyle.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        rowHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        rowHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        rowHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        rowHeadersStyle.WrapMode = DataGridViewTriState.True;
        licenseGrid.RowHeadersDefaultCellStyle = rowHeadersStyle;
        licenseGrid.RowHeadersVisible = false;
        licenseGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        licenseGrid.Size = new System.Drawing.Size(ConstantLookup.GetInt(324), ConstantLookup.GetInt(33));
        licenseGrid.TabIndex = 1;
        nameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        nameColumnStyle.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(9), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        nameColumn.DefaultCellStyle = nameColumnStyle;
        nameColumn.HeaderText = StringTable.Get(44736);
        nameColumn.Name = StringTable.Get(44751);
        nameColumn.ReadOnly = true;
        valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        valueColumnStyle.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(9), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        valueColumn.DefaultCellStyle = valueColumnStyle;
        valueColumn.FillWeight = ConstantLookup.GetFloat(20);
        valueColumn.HeaderText = StringTable.Get(44758);
        valueColumn.Name = StringTable.Get(44764);
        valueColumn.ReadOnly = true;
        trialPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        trialPanel.BackColor = System.Drawing.SystemColors.Control;
        trialPanel.Controls.Add(trialLabel);
        trialPanel.Controls.Add(trialButton);
        trialPanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(433), 0);
        trialPanel.Name = StringTable.Get(44774);
        trialPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(107), ConstantLookup.GetInt(63));
        trialPanel.TabIndex = ConstantLookup.GetInt(391);
        trialLabel.Location = new System.Drawing.Point(ConstantLookup.GetInt(451), ConstantLookup.GetInt(53));
        trialLabel.Name = StringTable.Get(44788);
        trialLabel.Size = new System.Drawing.Size(ConstantLookup.GetInt(300), ConstantLookup.GetInt(102));
        trialLabel.TabIndex = ConstantLookup.GetInt(452);
        trialLabel.Text = StringTable.Get(44797);
        trialLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        trialButton.BackColor = System.Drawing.SystemColors.Control;
        trialButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        trialButton.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(10), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        trialButton.ForeColor = System.Drawing.SystemColors.ControlText;
        trialButton.Location = new System.Drawing.Point(0, 0);
        trialButton.Margin = new System.Windows.Forms.Padding(2);
        trialButton.Name = StringTable.Get(44635);
        trialButton.Size = new System.Drawing.Size(ConstantLookup.GetInt(337), ConstantLookup.GetInt(63));
        trialButton.TabIndex = 2;
        trialButton.Text = StringTable.Get(44662);
        trialButton.UseVisualStyleBackColor = false;
        trialButton.Click += TrialButton_Click;
        activatePanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        activatePanel.BackColor = System.Drawing.SystemColors.Control;
        activatePanel.Controls.Add(keyPanel);
        activatePanel.Controls.Add(activateButton);
        activatePanel.Controls.Add(activateLabel);
        activatePanel.Location = new System.Drawing.Point(ConstantLookup.GetInt(433), 0);
        activatePanel.Name = StringTable.Get(44546);
        activatePanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(107), ConstantLookup.GetInt(270));
        activatePanel.TabIndex = ConstantLookup.GetInt(168);
        keyPanel.BackColor = System.Drawing.Color.White;
        keyPanel.BorderStyle = BorderStyle.FixedSingle;
        keyPanel.Controls.Add(keyTextBox);
        keyPanel.Location = new System.Drawing.Point(0, ConstantLookup.GetInt(253));
        keyPanel.Name = StringTable.Get(44566);
        keyPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(164), ConstantLookup.GetInt(53));
        keyPanel.TabIndex = ConstantLookup.GetInt(58);
        keyTextBox.BorderStyle = BorderStyle.None;
        keyTextBox.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        keyTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
        keyTextBox.Location = new System.Drawing.Point(3, 3);
        keyTextBox.Name = StringTable.Get(44575);
        keyTextBox.Size = new System.Drawing.Size(ConstantLookup.GetInt(118), ConstantLookup.GetInt(28));
        keyTextBox.TabIndex = 4;
        keyTextBox.TextAlign = HorizontalAlignment.Center;
        activateButton.BackColor = System.Drawing.SystemColors.Control;
        activateButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        activateButton.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(10), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        activateButton.ForeColor = System.Drawing.SystemColors.ControlText;
        activateButton.Location = new System.Drawing.Point(0, 0);
        activateButton.Margin = new System.Windows.Forms.Padding(2);
        activateButton.Name = StringTable.Get(44578);
        activateButton.Size = new System.Drawing.Size(ConstantLookup.GetInt(337), ConstantLookup.GetInt(63));
        activateButton.TabIndex = 3;
        activateButton.Text = StringTable.Get(44598);
        activateButton.UseVisualStyleBackColor = false;
        activateButton.Click += ActivateButton_Click;
        activateLabel.Location = new System.Drawing.Point(ConstantLookup.GetInt(451), ConstantLookup.GetInt(336));
        activateLabel.Name = StringTable.Get(44992);
        activateLabel.Size = new System.Drawing.Size(ConstantLookup.GetInt(451), ConstantLookup.GetInt(262));
        activateLabel.TabIndex = ConstantLookup.GetInt(79);
        activateLabel.Text = StringTable.Get(45001);
        activateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        closeButton.Anchor = (AnchorStyles)ConstantLookup.GetInt(32);
        closeButton.BackColor = System.Drawing.SystemColors.Control;
        closeButton.DialogResult = DialogResult.OK;
        closeButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        closeButton.Font = new System.Drawing.Font(StringTable.Get(44435), ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        closeButton.ForeColor = System.Drawing.SystemColors.ControlText;
        closeButton.Location = new System.Drawing.Point(ConstantLookup.GetInt(453), ConstantLookup.GetInt(138));
        closeButton.Margin = new System.Windows.Forms.Padding(2);
        closeButton.Name = StringTable.Get(45034);
        closeButton.Size = new System.Drawing.Size(ConstantLookup.GetInt(55), ConstantLookup.GetInt(60));
        closeButton.TabIndex = ConstantLookup.GetInt(283);
        closeButton.Text = StringTable.Get(45040);
        closeButton.UseVisualStyleBackColor = false;
        closeButton.Click += CloseButton_Click;
        bottomPanel.BackColor = System.Drawing.Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        bottomPanel.Dock = DockStyle.Bottom;
        bottomPanel.Location = new System.Drawing.Point(0, ConstantLookup.GetInt(454));
        bottomPanel.Margin = new System.Windows.Forms.Padding(2);
        bottomPanel.Name = StringTable.Get(45054);
        bottomPanel.Size = new System.Drawing.Size(ConstantLookup.GetInt(455), ConstantLookup.GetInt(22));
        bottomPanel.TabIndex = ConstantLookup.GetInt(168);
        AutoScaleDimensions = new System.Drawing.SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.Control;
        CancelButton = closeButton;
        ClientSize = new System.Drawing.Size(ConstantLookup.GetInt(455), ConstantLookup.GetInt(353));
        Controls.Add(bottomPanel);
        Controls.Add(closeButton);
        Controls.Add(showAtStartupCheckBox);
        Controls.Add(contentPanel);
        DoubleBuffered = true;
        MinimumSize = new System.Drawing.Size(ConstantLookup.GetInt(456), ConstantLookup.GetInt(457));
        Name = StringTable.Get(44935);
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = StringTable.Get(44948);
        Load += LicenseForm_Load;
        contentPanel.ResumeLayout(false);
        contentPanel.PerformLayout();
        reloadPanel.ResumeLayout(false);
        getLicensePanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)licenseGrid).EndInit();
        trialPanel.ResumeLayout(false);
        activatePanel.ResumeLayout(false);
        keyPanel.ResumeLayout(false);
        keyPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
    #endregion
}
