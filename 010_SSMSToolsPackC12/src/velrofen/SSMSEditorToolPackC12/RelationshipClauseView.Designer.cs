partial class ColumnFilterControl
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.panel17 = new System.Windows.Forms.Panel();
		this.panel4 = new System.Windows.Forms.Panel();
		this.schemaClauseColCheckBox = new System.Windows.Forms.CheckBox();
		this.selectPanel = new System.Windows.Forms.Panel();
		this.selectColorPanel = new System.Windows.Forms.Panel();
		this.selectCheckBox = new System.Windows.Forms.CheckBox();
		this.panel19 = new System.Windows.Forms.Panel();
		this.panel6 = new System.Windows.Forms.Panel();
		this.tableClauseColCheckBox = new System.Windows.Forms.CheckBox();
		this.panel11 = new System.Windows.Forms.Panel();
		this.panel9 = new System.Windows.Forms.Panel();
		this.columnClauseColCheckBox = new System.Windows.Forms.CheckBox();
		this.otherPanel = new System.Windows.Forms.Panel();
		this.otherColorPanel = new System.Windows.Forms.Panel();
		this.otherCheckBox = new System.Windows.Forms.CheckBox();
		this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
		this.panel3 = new System.Windows.Forms.Panel();
		this.panel10 = new System.Windows.Forms.Panel();
		this.panel12 = new System.Windows.Forms.Panel();
		this.selectAllJoinUsHeader = new System.Windows.Forms.CheckBox();
		this.headerFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
		this.panel15 = new System.Windows.Forms.Panel();
		this.shortInfoLabelClauseCol1 = new System.Windows.Forms.Label();
		this.panelClauseCol1 = new System.Windows.Forms.Panel();
		this.separatorPanel = new System.Windows.Forms.Panel();
		this.panel17.SuspendLayout();
		this.selectPanel.SuspendLayout();
		this.panel19.SuspendLayout();
		this.panel11.SuspendLayout();
		this.otherPanel.SuspendLayout();
		this.panel10.SuspendLayout();
		this.headerFlowLayoutPanel.SuspendLayout();
		this.panel15.SuspendLayout();
		this.SuspendLayout();
		// 
		// panel17
		// 
		this.panel17.BackColor = System.Drawing.Color.Gainsboro;
		this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel17.Controls.Add(this.panel4);
		this.panel17.Controls.Add(this.schemaClauseColCheckBox);
		this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel17.Location = new System.Drawing.Point(226, 7);
		this.panel17.Margin = new System.Windows.Forms.Padding(5, 7, 0, 7);
		this.panel17.Name = "panel17";
		this.panel17.Size = new System.Drawing.Size(62, 17);
		this.panel17.TabIndex = 12;
		// 
		// panel4
		// 
		this.panel4.BackColor = System.Drawing.Color.DarkRed;
		this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
		this.panel4.Location = new System.Drawing.Point(0, 0);
		this.panel4.Name = "panel4";
		this.panel4.Size = new System.Drawing.Size(7, 15);
		this.panel4.TabIndex = 15;
		// 
		// schemaClauseColCheckBox
		// 
		this.schemaClauseColCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.schemaClauseColCheckBox.BackColor = System.Drawing.Color.Gainsboro;
		this.schemaClauseColCheckBox.Location = new System.Drawing.Point(10, 0);
		this.schemaClauseColCheckBox.Name = "schemaClauseColCheckBox";
		this.schemaClauseColCheckBox.Size = new System.Drawing.Size(50, 17);
		this.schemaClauseColCheckBox.TabIndex = 7;
		this.schemaClauseColCheckBox.Text = "Del(0) Ins(0)";
		this.schemaClauseColCheckBox.UseVisualStyleBackColor = false;
		this.schemaClauseColCheckBox.CheckedChanged += new System.EventHandler(this.allQueriesExceptButton_CheckedChanged);
		// 
		// selectPanel
		// 
		this.selectPanel.BackColor = System.Drawing.Color.Gainsboro;
		this.selectPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.selectPanel.Controls.Add(this.selectColorPanel);
		this.selectPanel.Controls.Add(this.selectCheckBox);
		this.selectPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.selectPanel.Location = new System.Drawing.Point(159, 7);
		this.selectPanel.Margin = new System.Windows.Forms.Padding(5, 7, 0, 7);
		this.selectPanel.Name = "selectPanel";
		this.selectPanel.Size = new System.Drawing.Size(62, 17);
		this.selectPanel.TabIndex = 12;
		// 
		// selectColorPanel
		// 
		this.selectColorPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(124)))), ((int)(((byte)(125)))));
		this.selectColorPanel.Dock = System.Windows.Forms.DockStyle.Left;
		this.selectColorPanel.Location = new System.Drawing.Point(0, 0);
		this.selectColorPanel.Name = "selectColorPanel";
		this.selectColorPanel.Size = new System.Drawing.Size(7, 15);
		this.selectColorPanel.TabIndex = 19;
		// 
		// selectCheckBox
		// 
		this.selectCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.selectCheckBox.BackColor = System.Drawing.Color.Gainsboro;
		this.selectCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
		this.selectCheckBox.Location = new System.Drawing.Point(10, 0);
		this.selectCheckBox.Name = "selectCheckBox";
		this.selectCheckBox.Size = new System.Drawing.Size(56, 17);
		this.selectCheckBox.TabIndex = 3;
		this.selectCheckBox.Text = "Select";
		this.selectCheckBox.UseVisualStyleBackColor = false;
		this.selectCheckBox.CheckedChanged += new System.EventHandler(this.selectCheckBox_CheckedChanged);
		// 
		// panel19
		// 
		this.panel19.BackColor = System.Drawing.Color.Gainsboro;
		this.panel19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel19.Controls.Add(this.panel6);
		this.panel19.Controls.Add(this.tableClauseColCheckBox);
		this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel19.Location = new System.Drawing.Point(293, 7);
		this.panel19.Margin = new System.Windows.Forms.Padding(5, 7, 0, 7);
		this.panel19.Name = "panel19";
		this.panel19.Size = new System.Drawing.Size(62, 17);
		this.panel19.TabIndex = 12;
		// 
		// panel6
		// 
		this.panel6.BackColor = System.Drawing.Color.MediumSeaGreen;
		this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
		this.panel6.Location = new System.Drawing.Point(0, 0);
		this.panel6.Name = "panel6";
		this.panel6.Size = new System.Drawing.Size(7, 15);
		this.panel6.TabIndex = 39;
		// 
		// tableClauseColCheckBox
		// 
		this.tableClauseColCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.tableClauseColCheckBox.BackColor = System.Drawing.Color.Gainsboro;
		this.tableClauseColCheckBox.Location = new System.Drawing.Point(10, 0);
		this.tableClauseColCheckBox.Name = "tableClauseColCheckBox";
		this.tableClauseColCheckBox.Size = new System.Drawing.Size(50, 17);
		this.tableClauseColCheckBox.TabIndex = 5;
		this.tableClauseColCheckBox.Text = "S(0) I(0) U(0) D(0)";
		this.tableClauseColCheckBox.UseVisualStyleBackColor = false;
		this.tableClauseColCheckBox.CheckedChanged += new System.EventHandler(this.allQueriesExceptIgnoringSchemaOverridenByTableSpecificsInPKButton_CheckedChanged);
		// 
		// panel11
		// 
		this.panel11.BackColor = System.Drawing.Color.Gainsboro;
		this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel11.Controls.Add(this.panel9);
		this.panel11.Controls.Add(this.columnClauseColCheckBox);
		this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel11.Location = new System.Drawing.Point(360, 7);
		this.panel11.Margin = new System.Windows.Forms.Padding(5, 7, 0, 7);
		this.panel11.Name = "panel11";
		this.panel11.Size = new System.Drawing.Size(62, 17);
		this.panel11.TabIndex = 25;
		// 
		// panel9
		// 
		this.panel9.BackColor = System.Drawing.Color.Orange;
		this.panel9.Dock = System.Windows.Forms.DockStyle.Left;
		this.panel9.Location = new System.Drawing.Point(0, 0);
		this.panel9.Name = "panel9";
		this.panel9.Size = new System.Drawing.Size(7, 15);
		this.panel9.TabIndex = 17;
		// 
		// columnClauseColCheckBox
		// 
		this.columnClauseColCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.columnClauseColCheckBox.BackColor = System.Drawing.Color.Gainsboro;
		this.columnClauseColCheckBox.Location = new System.Drawing.Point(10, 0);
		this.columnClauseColCheckBox.Name = "columnClauseColCheckBox";
		this.columnClauseColCheckBox.Size = new System.Drawing.Size(52, 17);
		this.columnClauseColCheckBox.TabIndex = 41;
		this.columnClauseColCheckBox.Text = "Ins./Upd.";
		this.columnClauseColCheckBox.UseVisualStyleBackColor = false;
		this.columnClauseColCheckBox.CheckedChanged += new System.EventHandler(this.allQueriesExceptIgnoringTablesOverridenByColumnSpecificsInPKButton_CheckedChanged);
		// 
		// otherPanel
		// 
		this.otherPanel.BackColor = System.Drawing.Color.Gainsboro;
		this.otherPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.otherPanel.Controls.Add(this.otherColorPanel);
		this.otherPanel.Controls.Add(this.otherCheckBox);
		this.otherPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.otherPanel.Location = new System.Drawing.Point(427, 7);
		this.otherPanel.Margin = new System.Windows.Forms.Padding(5, 7, 0, 7);
		this.otherPanel.Name = "otherPanel";
		this.otherPanel.Size = new System.Drawing.Size(62, 17);
		this.otherPanel.TabIndex = 28;
		// 
		// otherColorPanel
		// 
		this.otherColorPanel.BackColor = System.Drawing.Color.Violet;
		this.otherColorPanel.Dock = System.Windows.Forms.DockStyle.Left;
		this.otherColorPanel.Location = new System.Drawing.Point(0, 0);
		this.otherColorPanel.Name = "otherColorPanel";
		this.otherColorPanel.Size = new System.Drawing.Size(7, 15);
		this.otherColorPanel.TabIndex = 60;
		// 
		// otherCheckBox
		// 
		this.otherCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.otherCheckBox.BackColor = System.Drawing.Color.Gainsboro;
		this.otherCheckBox.Location = new System.Drawing.Point(10, 0);
		this.otherCheckBox.Name = "otherCheckBox";
		this.otherCheckBox.Size = new System.Drawing.Size(54, 17);
		this.otherCheckBox.TabIndex = 42;
		this.otherCheckBox.Text = "Other";
		this.otherCheckBox.UseVisualStyleBackColor = false;
		this.otherCheckBox.CheckedChanged += new System.EventHandler(this.otherCheckBox_CheckedChanged);
		// 
		// flowLayoutPanel1
		// 
		this.flowLayoutPanel1.AutoScroll = true;
		this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
		this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 32);
		this.flowLayoutPanel1.Name = "flowLayoutPanel1";
		this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 25);
		this.flowLayoutPanel1.Size = new System.Drawing.Size(508, 127);
		this.flowLayoutPanel1.TabIndex = 0;
		// 
		// panel3
		// 
		this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(124)))), ((int)(((byte)(125)))));
		this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel3.Location = new System.Drawing.Point(0, 159);
		this.panel3.Name = "panel3";
		this.panel3.Size = new System.Drawing.Size(508, 5);
		this.panel3.TabIndex = 3;
		// 
		// panel10
		// 
		this.panel10.BackColor = System.Drawing.Color.Gainsboro;
		this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel10.Controls.Add(this.panel12);
		this.panel10.Controls.Add(this.selectAllJoinUsHeader);
		this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel10.Location = new System.Drawing.Point(92, 7);
		this.panel10.Margin = new System.Windows.Forms.Padding(5, 7, 0, 7);
		this.panel10.Name = "panel10";
		this.panel10.Size = new System.Drawing.Size(62, 17);
		this.panel10.TabIndex = 27;
		// 
		// panel12
		// 
		this.panel12.BackColor = System.Drawing.Color.White;
		this.panel12.Dock = System.Windows.Forms.DockStyle.Left;
		this.panel12.Location = new System.Drawing.Point(0, 0);
		this.panel12.Name = "panel12";
		this.panel12.Size = new System.Drawing.Size(7, 15);
		this.panel12.TabIndex = 89;
		// 
		// selectAllJoinUsHeader
		// 
		this.selectAllJoinUsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
		this.selectAllJoinUsHeader.BackColor = System.Drawing.Color.Gainsboro;
		this.selectAllJoinUsHeader.Location = new System.Drawing.Point(10, 0);
		this.selectAllJoinUsHeader.Name = "selectAllJoinUsHeader";
		this.selectAllJoinUsHeader.Size = new System.Drawing.Size(50, 17);
		this.selectAllJoinUsHeader.TabIndex = 2;
		this.selectAllJoinUsHeader.Text = "All";
		this.selectAllJoinUsHeader.UseVisualStyleBackColor = false;
		this.selectAllJoinUsHeader.CheckedChanged += new System.EventHandler(this.checkOrUncheckInsertForAll_CheckedChanged);
		// 
		// headerFlowLayoutPanel
		// 
		this.headerFlowLayoutPanel.AutoSize = true;
		this.headerFlowLayoutPanel.Controls.Add(this.panel15);
		this.headerFlowLayoutPanel.Controls.Add(this.panel10);
		this.headerFlowLayoutPanel.Controls.Add(this.selectPanel);
		this.headerFlowLayoutPanel.Controls.Add(this.panel17);
		this.headerFlowLayoutPanel.Controls.Add(this.panel19);
		this.headerFlowLayoutPanel.Controls.Add(this.panel11);
		this.headerFlowLayoutPanel.Controls.Add(this.otherPanel);
		this.headerFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.headerFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
		this.headerFlowLayoutPanel.Name = "headerFlowLayoutPanel";
		this.headerFlowLayoutPanel.Size = new System.Drawing.Size(508, 31);
		this.headerFlowLayoutPanel.TabIndex = 73;
		// 
		// panel15
		// 
		this.panel15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel15.Controls.Add(this.shortInfoLabelClauseCol1);
		this.panel15.Controls.Add(this.panelClauseCol1);
		this.panel15.Location = new System.Drawing.Point(5, 7);
		this.panel15.Margin = new System.Windows.Forms.Padding(5, 7, 20, 3);
		this.panel15.Name = "panel15";
		this.panel15.Size = new System.Drawing.Size(62, 17);
		this.panel15.TabIndex = 73;
		// 
		// shortInfoLabelClauseCol1
		// 
		this.shortInfoLabelClauseCol1.BackColor = System.Drawing.Color.White;
		this.shortInfoLabelClauseCol1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.shortInfoLabelClauseCol1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.shortInfoLabelClauseCol1.ForeColor = System.Drawing.SystemColors.ControlText;
		this.shortInfoLabelClauseCol1.Location = new System.Drawing.Point(10, 0);
		this.shortInfoLabelClauseCol1.Margin = new System.Windows.Forms.Padding(3);
		this.shortInfoLabelClauseCol1.Name = "shortInfoLabelClauseCol1";
		this.shortInfoLabelClauseCol1.Size = new System.Drawing.Size(50, 15);
		this.shortInfoLabelClauseCol1.TabIndex = 89;
		this.shortInfoLabelClauseCol1.Text = "Class (0)";
		this.shortInfoLabelClauseCol1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// panelClauseCol1
		// 
		this.panelClauseCol1.BackColor = System.Drawing.SystemColors.Control;
		this.panelClauseCol1.Dock = System.Windows.Forms.DockStyle.Left;
		this.panelClauseCol1.Location = new System.Drawing.Point(0, 0);
		this.panelClauseCol1.Name = "panelClauseCol1";
		this.panelClauseCol1.Size = new System.Drawing.Size(10, 15);
		this.panelClauseCol1.TabIndex = 119;
		// 
		// separatorPanel
		// 
		this.separatorPanel.BackColor = System.Drawing.Color.Black;
		this.separatorPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.separatorPanel.Location = new System.Drawing.Point(0, 31);
		this.separatorPanel.Name = "separatorPanel";
		this.separatorPanel.Size = new System.Drawing.Size(508, 1);
		this.separatorPanel.TabIndex = 0;
		// 
		// ColumnFilterControl
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.Controls.Add(this.flowLayoutPanel1);
		this.Controls.Add(this.separatorPanel);
		this.Controls.Add(this.headerFlowLayoutPanel);
		this.Controls.Add(this.panel3);
		this.Name = "ColumnFilterControl";
		this.Size = new System.Drawing.Size(508, 164);
		this.panel17.ResumeLayout(false);
		this.selectPanel.ResumeLayout(false);
		this.panel19.ResumeLayout(false);
		this.panel11.ResumeLayout(false);
		this.otherPanel.ResumeLayout(false);
		this.panel10.ResumeLayout(false);
		this.headerFlowLayoutPanel.ResumeLayout(false);
		this.panel15.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}

	#endregion

	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
	private System.Windows.Forms.Panel panel3;
	private System.Windows.Forms.CheckBox otherCheckBox;
	private System.Windows.Forms.Panel otherPanel;
	private System.Windows.Forms.Panel panel11;
	private System.Windows.Forms.CheckBox columnClauseColCheckBox;
	private System.Windows.Forms.Panel selectPanel;
	private System.Windows.Forms.CheckBox selectCheckBox;
	private System.Windows.Forms.Panel panel19;
	private System.Windows.Forms.CheckBox tableClauseColCheckBox;
	private System.Windows.Forms.Panel panel17;
	private System.Windows.Forms.CheckBox schemaClauseColCheckBox;
	private System.Windows.Forms.Panel panel10;
	private System.Windows.Forms.CheckBox selectAllJoinUsHeader;
	private System.Windows.Forms.FlowLayoutPanel headerFlowLayoutPanel;
	private System.Windows.Forms.Panel separatorPanel;
	private System.Windows.Forms.Panel panel15;
	private System.Windows.Forms.Label shortInfoLabelClauseCol1;
	private System.Windows.Forms.Panel panelClauseCol1;
	private System.Windows.Forms.Panel selectColorPanel;
	private System.Windows.Forms.Panel panel12;
	private System.Windows.Forms.Panel panel4;
	private System.Windows.Forms.Panel panel6;
	private System.Windows.Forms.Panel panel9;
	private System.Windows.Forms.Panel otherColorPanel;
}
