partial class SelectionDialog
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        this.dgvNames = new System.Windows.Forms.DataGridView();
        this.panelC = new System.Windows.Forms.Panel();
        this.panel1 = new System.Windows.Forms.Panel();
        this.lbl = new System.Windows.Forms.Label();
        this.panel5 = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.dgvNames)).BeginInit();
        this.panelC.SuspendLayout();
        this.SuspendLayout();
        // 
        // dgvNames
        // 
        this.dgvNames.AllowUserToAddRows = false;
        this.dgvNames.AllowUserToDeleteRows = false;
        this.dgvNames.AllowUserToOrderColumns = true;
        this.dgvNames.AllowUserToResizeColumns = false;
        this.dgvNames.AllowUserToResizeRows = false;
        this.dgvNames.BackgroundColor = System.Drawing.Color.White;
        this.dgvNames.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dgvNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.dgvNames.ColumnHeadersVisible = false;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle1.Font = new System.Drawing.Font(StringTable.fd(13413), IntTable.fj(0), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgvNames.DefaultCellStyle = dataGridViewCellStyle1;
        this.dgvNames.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.dgvNames.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        this.dgvNames.GridColor = System.Drawing.SystemColors.Control;
        this.dgvNames.Location = new System.Drawing.Point(0, 18);
        this.dgvNames.MultiSelect = false;
        this.dgvNames.Name = StringTable.fd(13400);
        this.dgvNames.ReadOnly = true;
        this.dgvNames.RowHeadersVisible = false;
        this.dgvNames.RowTemplate.Height = 17;
        this.dgvNames.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgvNames.Size = new System.Drawing.Size(IntTable.fh(15), IntTable.fh(16));
        this.dgvNames.TabIndex = 1;
        this.dgvNames.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvNames_CellMouseDoubleClick);
        this.dgvNames.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvNames_KeyDown);
        this.dgvNames.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvNames_KeyUp);
        // 
        // panelC
        // 
        this.panelC.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
        this.panelC.Controls.Add(this.dgvNames);
        this.panelC.Controls.Add(this.panel1);
        this.panelC.Controls.Add(this.lbl);
        this.panelC.Controls.Add(this.panel5);
        this.panelC.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.panelC.Location = new System.Drawing.Point(0, 0);
        this.panelC.Name = StringTable.fd(13453);
        this.panelC.Size = new System.Drawing.Size(IntTable.fh(17), IntTable.fh(17));
        this.panelC.TabIndex = 2;
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.Color.Black;
        this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel1.Location = new System.Drawing.Point(0, 17);
        this.panel1.Margin = new System.Windows.Forms.Padding(2);
        this.panel1.Name = StringTable.fd(13444);
        this.panel1.Size = new System.Drawing.Size(IntTable.fh(15), 1);
        this.panel1.TabIndex = IntTable.fh(18);
        // 
        // lbl
        // 
        this.lbl.Dock = global::System.Windows.Forms.DockStyle.Top;
        this.lbl.Location = new System.Drawing.Point(0, 0);
        this.lbl.Name = StringTable.fd(13462);
        this.lbl.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
        this.lbl.Size = new System.Drawing.Size(IntTable.fh(15), 17);
        this.lbl.TabIndex = IntTable.fh(18);
        this.lbl.Text = StringTable.fd(13489);
        this.lbl.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // panel5
        // 
        this.panel5.BackColor = System.Drawing.Color.FromArgb(0, IntTable.fh(19), IntTable.fh(20));
        this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panel5.Location = new System.Drawing.Point(0, IntTable.fh(21));
        this.panel5.Margin = new System.Windows.Forms.Padding(2);
        this.panel5.Name = StringTable.fd(13471);
        this.panel5.Size = new System.Drawing.Size(IntTable.fh(15), 5);
        this.panel5.TabIndex = IntTable.fh(22);
        // 
        // SelectionDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(IntTable.fh(17), IntTable.fh(17));
        this.Controls.Add(this.panelC);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = StringTable.fd(13379);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringTable.fd(13379);
        this.Load += new System.EventHandler(this.SelectionDialog_Load);
        this.Shown += new System.EventHandler(this.SelectionDialog_Shown);
        ((System.ComponentModel.ISupportInitialize)(this.dgvNames)).EndInit();
        this.panelC.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.DataGridView dgvNames;
    private System.Windows.Forms.Panel panelC;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Label lbl;
    private System.Windows.Forms.Panel panel1;
}
