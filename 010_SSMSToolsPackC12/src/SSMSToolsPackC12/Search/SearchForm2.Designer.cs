#pragma warning disable

internal sealed partial class SearchForm2
{
    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbRunType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSearchTables = new System.Windows.Forms.Button();
            this.btnSearchTabs = new System.Windows.Forms.Button();
            this.lblInstruction = new System.Windows.Forms.Label();
            this.pnlSearchTabs = new System.Windows.Forms.Panel();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.chkNewTab = new System.Windows.Forms.CheckBox();
            this.lblThreeDot = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbThreeDotFrom = new System.Windows.Forms.ComboBox();
            this.pnlSearchTabs.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSearch
            // 
            this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSearch.Location = new System.Drawing.Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(262));
            this.tbSearch.Margin = new System.Windows.Forms.Padding(2);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(ConstantLookup.GetInt(380), ConstantLookup.GetInt(19));
            this.tbSearch.TabIndex = 0;
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(ConstantLookup.GetInt(32), ConstantLookup.GetInt(32));
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(ConstantLookup.GetInt(179), 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Search";
            // 
            // cmbRunType
            // 
            this.cmbRunType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRunType.BackColor = System.Drawing.Color.White;
            this.cmbRunType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunType.Font = new System.Drawing.Font("Courier New", ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(ConstantLookup.GetInt(57))));
            this.cmbRunType.FormattingEnabled = true;
            this.cmbRunType.Items.AddRange(new object[] {
            "NameOnly",
            "Decent",
            "DecentPlus",
            "Text",
            "Exact"});
            this.cmbRunType.Location = new System.Drawing.Point(ConstantLookup.GetInt(381), ConstantLookup.GetInt(110));
            this.cmbRunType.Margin = new System.Windows.Forms.Padding(2);
            this.cmbRunType.Name = "cmbRunType";
            this.cmbRunType.Size = new System.Drawing.Size(ConstantLookup.GetInt(90), ConstantLookup.GetInt(53));
            this.cmbRunType.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(ConstantLookup.GetInt(183), ConstantLookup.GetInt(32));
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(ConstantLookup.GetInt(55), 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Type";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(ConstantLookup.GetInt(77)));
            this.btnSearch.Location = new System.Drawing.Point(ConstantLookup.GetInt(308), ConstantLookup.GetInt(60));
            this.btnSearch.Margin = new System.Windows.Forms.Padding(2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(ConstantLookup.GetInt(382), ConstantLookup.GetInt(66));
            this.btnSearch.TabIndex = ConstantLookup.GetInt(30);
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, ConstantLookup.GetInt(200));
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(ConstantLookup.GetInt(383), 5);
            this.panel1.TabIndex = ConstantLookup.GetInt(30);
            // 
            // btnSearchTables
            // 
            this.btnSearchTables.Location = new System.Drawing.Point(ConstantLookup.GetInt(342), -1);
            this.btnSearchTables.Margin = new System.Windows.Forms.Padding(2);
            this.btnSearchTables.Name = "btnSearchTables";
            this.btnSearchTables.Size = new System.Drawing.Size(ConstantLookup.GetInt(257), ConstantLookup.GetInt(53));
            this.btnSearchTables.TabIndex = 9;
            this.btnSearchTables.Text = "&Yes";
            this.btnSearchTables.UseVisualStyleBackColor = true;
            this.btnSearchTables.Click += new System.EventHandler(this.btnSearchTables_Click);
            this.btnSearchTables.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSearchTables_KeyDown);
            this.btnSearchTables.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnSearchTables_PreviewKeyDown);
            // 
            // btnSearchTabs
            // 
            this.btnSearchTabs.Location = new System.Drawing.Point(-1, -1);
            this.btnSearchTabs.Margin = new System.Windows.Forms.Padding(2);
            this.btnSearchTabs.Name = "btnSearchTabs";
            this.btnSearchTabs.Size = new System.Drawing.Size(ConstantLookup.GetInt(257), ConstantLookup.GetInt(53));
            this.btnSearchTabs.TabIndex = ConstantLookup.GetInt(32);
            this.btnSearchTabs.Text = "&No";
            this.btnSearchTabs.UseVisualStyleBackColor = true;
            this.btnSearchTabs.Click += new System.EventHandler(this.btnSearchTabs_Click);
            this.btnSearchTabs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSearchTabs_KeyDown);
            this.btnSearchTabs.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnSearchTabs_PreviewKeyDown);
            // 
            // lblInstruction
            // 
            this.lblInstruction.AutoSize = true;
            this.lblInstruction.Location = new System.Drawing.Point(ConstantLookup.GetInt(337), 3);
            this.lblInstruction.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.Size = new System.Drawing.Size(ConstantLookup.GetInt(60), 13);
            this.lblInstruction.TabIndex = ConstantLookup.GetInt(44);
            this.lblInstruction.Text = "Tables?";
            // 
            // pnlSearchTabs
            // 
            this.pnlSearchTabs.Controls.Add(this.btnSearchTabs);
            this.pnlSearchTabs.Controls.Add(this.btnSearchTables);
            this.pnlSearchTabs.Controls.Add(this.lblInstruction);
            this.pnlSearchTabs.Location = new System.Drawing.Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(65));
            this.pnlSearchTabs.Margin = new System.Windows.Forms.Padding(2);
            this.pnlSearchTabs.Name = "pnlSearchTabs";
            this.pnlSearchTabs.Size = new System.Drawing.Size(ConstantLookup.GetInt(384), ConstantLookup.GetInt(89));
            this.pnlSearchTabs.TabIndex = 13;
            this.pnlSearchTabs.Visible = false;
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.chkNewTab);
            this.pnlSearch.Location = new System.Drawing.Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(65));
            this.pnlSearch.Margin = new System.Windows.Forms.Padding(2);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(ConstantLookup.GetInt(384), ConstantLookup.GetInt(89));
            this.pnlSearch.TabIndex = ConstantLookup.GetInt(47);
            // 
            // chkNewTab
            // 
            this.chkNewTab.AutoSize = true;
            this.chkNewTab.Location = new System.Drawing.Point(0, 1);
            this.chkNewTab.Margin = new System.Windows.Forms.Padding(2);
            this.chkNewTab.Name = "chkNewTab";
            this.chkNewTab.Size = new System.Drawing.Size(ConstantLookup.GetInt(385), ConstantLookup.GetInt(73));
            this.chkNewTab.TabIndex = ConstantLookup.GetInt(42);
            this.chkNewTab.Text = "Open results in a new tab";
            this.chkNewTab.UseVisualStyleBackColor = true;
            // 
            // lblThreeDot
            // 
            this.lblThreeDot.AutoSize = true;
            this.lblThreeDot.Location = new System.Drawing.Point(ConstantLookup.GetInt(32), ConstantLookup.GetInt(336));
            this.lblThreeDot.Name = "lblThreeDot";
            this.lblThreeDot.Size = new System.Drawing.Size(ConstantLookup.GetInt(236), 13);
            this.lblThreeDot.TabIndex = ConstantLookup.GetInt(205);
            this.lblThreeDot.Text = "Create Three Dot Alias to:";
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel1.Font = new System.Drawing.Font("Courier New", ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(ConstantLookup.GetInt(57))));
            this.linkLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(0, ConstantLookup.GetInt(63));
            this.linkLabel1.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel1.Location = new System.Drawing.Point(ConstantLookup.GetInt(170), ConstantLookup.GetInt(62));
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(ConstantLookup.GetInt(60), ConstantLookup.GetInt(73));
            this.linkLabel1.TabIndex = ConstantLookup.GetInt(178);
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "?";
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(ConstantLookup.GetInt(183), ConstantLookup.GetInt(51));
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(ConstantLookup.GetInt(205), 13);
            this.label3.TabIndex = ConstantLookup.GetInt(74);
            this.label3.Text = "Search From";
            // 
            // cmbThreeDotFrom
            // 
            this.cmbThreeDotFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbThreeDotFrom.BackColor = System.Drawing.Color.White;
            this.cmbThreeDotFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThreeDotFrom.Font = new System.Drawing.Font("Courier New", ConstantLookup.GetFloat(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(ConstantLookup.GetInt(57))));
            this.cmbThreeDotFrom.FormattingEnabled = true;
            this.cmbThreeDotFrom.Items.AddRange(new object[] {
            "Object text",
            "Execution Plan Table Name"});
            this.cmbThreeDotFrom.Location = new System.Drawing.Point(ConstantLookup.GetInt(381), ConstantLookup.GetInt(386));
            this.cmbThreeDotFrom.Margin = new System.Windows.Forms.Padding(2);
            this.cmbThreeDotFrom.Name = "cmbThreeDotFrom";
            this.cmbThreeDotFrom.Size = new System.Drawing.Size(ConstantLookup.GetInt(90), ConstantLookup.GetInt(53));
            this.cmbThreeDotFrom.TabIndex = ConstantLookup.GetInt(176);
            // 
            // SearchForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(ConstantLookup.GetInt(383), ConstantLookup.GetInt(253));
            this.Controls.Add(this.cmbThreeDotFrom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblThreeDot);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbRunType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.pnlSearchTabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SSMSToolsSearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SSMSTools Search";
            this.Load += new System.EventHandler(this.SSMSToolsSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SSMSToolsSearch_KeyDown);
            this.pnlSearchTabs.ResumeLayout(false);
            this.pnlSearchTabs.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
    private System.Windows.Forms.TextBox tbSearch;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cmbRunType;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnSearch;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btnSearchTables;
    private System.Windows.Forms.Button btnSearchTabs;
    private System.Windows.Forms.Label lblInstruction;
    private System.Windows.Forms.Panel pnlSearchTabs;
    private System.Windows.Forms.Panel pnlSearch;
    private System.Windows.Forms.CheckBox chkNewTab;
    private System.Windows.Forms.Label lblThreeDot;
    private System.Windows.Forms.LinkLabel linkLabel1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox cmbThreeDotFrom;
}

#pragma warning restore
