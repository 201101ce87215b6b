/*
 * A borderless popup lists ConnectionDescriptor records in one read-only grid column, and
 * SelectedRecord reports the user's choice after the form closes. Callers fill it with AddRecord
 * or AddRecords before showing it. On load it sizes itself to the longest Name and the row count.
 * Enter or a double-click closes with OK, and Escape closes with Cancel. After the form is shown,
 * WndProc also closes it with Cancel when the pointer is outside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

public class RecordPickerForm : Form
{
    #region controls
    private DataGridView dgcolumn;
    private BindingList<ConnectionDescriptor> lst;
    private Panel pnlcpmnt;
    private Panel pnl2;
    private Panel pnlsep;
    private Label lblreg;
    private IContainer components;
    #endregion

    private ConnectionDescriptor _sel = null;
    /// <summary>
    /// Set only in OnShown and cleared by the closing handlers; while false, WndProc never closes
    /// the form, so the pointer check stays off until the form is on screen.
    /// </summary>
    private bool _nullfound = false;

    #region ctor

    public RecordPickerForm()
    {
        this.InitializeComponent();
        lst = new BindingList<ConnectionDescriptor>();
        // Turned off so only the column added here appears, not one per public property of
        // ConnectionDescriptor.
        dgcolumn.AutoGenerateColumns = false;
        DataGridViewTextBoxColumn colname = new DataGridViewTextBoxColumn()
        {
            Name = ResourceDecryptor.LookupString(27562),
            HeaderText = ResourceDecryptor.LookupString(27553),
            DataPropertyName = ResourceDecryptor.LookupString(27613),
            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            ReadOnly = true
        };
        colname.DefaultCellStyle.Padding = new Padding(2, 0, 0, 0);
        dgcolumn.Columns.Add(colname);
        dgcolumn.DataSource = lst;
    }

    #endregion

    #region overrides

    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);

        // close if the cursor is outside the form
        if (m.Msg == 0x86 && _nullfound)
        {
            Rectangle rect = this.RectangleToScreen(this.DisplayRectangle);
            if (!rect.Contains(Cursor.Position))
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
    }

    #endregion

    #region properties

    public ConnectionDescriptor SelectedRecord
    {
        get { return _sel; }
    }

    #endregion

    #region public_methods

    public void AddRecord(ConnectionDescriptor item)
    {
        lst.Add(item);
    }

    public void AddRecords(IList<ConnectionDescriptor> columns)
    {
        foreach (var item in columns)
        {
            lst.Add(item);
        }
    }

    #endregion

    #region event_handlers
    
    private void OnCellKeyDown(object sender, KeyEventArgs e)
    {
        // ignore enter key
        if ((e.KeyCode == Keys.Enter))
        {
            // The grid would otherwise move to the next row on Enter, so OnCellKeyUp would pick
            // the row below the one the user chose.
            e.Handled = true;
        }
    }

    private void OnCellKeyUp(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Enter:
                // Cancel is the default, replaced by OK only when a row is current; the form
                // closes either way.
                this.DialogResult = DialogResult.Cancel;
                if (dgcolumn.CurrentCell != null)
                {
                    this._sel = lst[dgcolumn.CurrentCell.RowIndex];
                    this.DialogResult = DialogResult.OK;
                    this._nullfound = false;
                }
                
                this.Close();
                break;

            case Keys.Escape:
                this.DialogResult = DialogResult.Cancel;
                this._nullfound = false;
                this._sel = null;
                this.Close();
                break;
        }
    }

    /// <summary>
    /// Wired to CellMouseDoubleClick, not to mouse down; it takes the row from CurrentCell rather
    /// than from the event arguments.
    /// </summary>
    private void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (dgcolumn.CurrentCell != null)
        {
            this._sel = lst[dgcolumn.CurrentCell.RowIndex];
            this.DialogResult = DialogResult.OK;
        }
        else
        {
            this.DialogResult = DialogResult.Cancel;
        }

        this._nullfound = false;
        this.Close();
    }

    private void OnLoad(object sender, EventArgs e)
    {
        // First throws when no record was added, so the list must be filled before the form loads.
        var coldefault = (from s in lst
                          orderby s.Name.Length descending
                          select s).First();
        using (Graphics gr = dgcolumn.CreateGraphics())
        {
            // Text width plus left padding, scroll bar width and 5 pixels: a 120-pixel name with
            // no padding and a 17-pixel scroll bar gives 142; the form only ever grows.
            int w = DataGridViewCell.MeasureTextWidth(gr, coldefault.Name,
                this.dgcolumn.DefaultCellStyle.Font, dgcolumn.RowTemplate.Height, 0) +
                this.dgcolumn.DefaultCellStyle.Padding.Left +
                SystemInformation.VerticalScrollBarWidth + 5;
            if(w > this.Width)
            {
                this.Width = w;
            }
        }

        // At the designer sizes (12-pixel rows, 12-pixel label, 5-pixel bottom panel), 3 records
        // give 3 × 12 + 12 + 5 + 4 = 57; there is no upper limit.
        this.Height = lst.Count * dgcolumn.RowTemplate.Height +
            lblreg.Height + pnl2.Height + 4;
    }

    private void OnShown(object sender, EventArgs e)
    {
        _nullfound = true;
    }

    #endregion

    #region dispose
    protected override void Dispose(bool disposing)
    {
        if(disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
    #endregion

    #region designer_code

    private void InitializeComponent()
    {
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        this.dgcolumn = new System.Windows.Forms.DataGridView();
        this.pnlcpmnt = new System.Windows.Forms.Panel();
        this.pnlsep = new System.Windows.Forms.Panel();
        this.lblreg = new System.Windows.Forms.Label();
        this.pnl2 = new System.Windows.Forms.Panel();
        ((System.ComponentModel.ISupportInitialize)(this.dgcolumn)).BeginInit();
        this.pnlcpmnt.SuspendLayout();
        this.SuspendLayout();
        // 
        // dgcolumn
        // 
        this.dgcolumn.AllowUserToAddRows = false;
        this.dgcolumn.AllowUserToDeleteRows = false;
        this.dgcolumn.AllowUserToOrderColumns = true;
        this.dgcolumn.AllowUserToResizeColumns = false;
        this.dgcolumn.AllowUserToResizeRows = false;
        this.dgcolumn.BackgroundColor = System.Drawing.Color.White;
        this.dgcolumn.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dgcolumn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgcolumn.ColumnHeadersVisible = false;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
        dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgcolumn.DefaultCellStyle = dataGridViewCellStyle1;
        this.dgcolumn.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgcolumn.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
        this.dgcolumn.GridColor = System.Drawing.SystemColors.Control;
        this.dgcolumn.Location = new System.Drawing.Point(0, 13);
        this.dgcolumn.MultiSelect = false;
        this.dgcolumn.Name = "dgcolumn";
        this.dgcolumn.ReadOnly = true;
        this.dgcolumn.RowHeadersVisible = false;
        this.dgcolumn.RowTemplate.Height = 12;
        this.dgcolumn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgcolumn.Size = new System.Drawing.Size(15, 16);
        this.dgcolumn.TabIndex = 1;
        this.dgcolumn.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnCellMouseDown);
        this.dgcolumn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnCellKeyDown);
        this.dgcolumn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCellKeyUp);
        // 
        // pnlcpmnt
        // 
        this.pnlcpmnt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlcpmnt.Controls.Add(this.dgcolumn);
        this.pnlcpmnt.Controls.Add(this.pnlsep);
        this.pnlcpmnt.Controls.Add(this.lblreg);
        this.pnlcpmnt.Controls.Add(this.pnl2);
        this.pnlcpmnt.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlcpmnt.Location = new System.Drawing.Point(0, 0);
        this.pnlcpmnt.Name = "pnlcpmnt";
        this.pnlcpmnt.Size = new System.Drawing.Size(17, 17);
        this.pnlcpmnt.TabIndex = 2;
        // 
        // pnlsep
        // 
        this.pnlsep.BackColor = System.Drawing.Color.Black;
        this.pnlsep.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlsep.Location = new System.Drawing.Point(0, 12);
        this.pnlsep.Margin = new System.Windows.Forms.Padding(2);
        this.pnlsep.Name = "pnlsep";
        this.pnlsep.Size = new System.Drawing.Size(15, 1);
        this.pnlsep.TabIndex = 18;
        // 
        // pnl2
        // 
        this.pnl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(59)))), ((int)(((byte)(61)))));
        this.pnl2.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnl2.Location = new System.Drawing.Point(0, 29);
        this.pnl2.Margin = new System.Windows.Forms.Padding(2);
        this.pnl2.Name = "pnl2";
        this.pnl2.Size = new System.Drawing.Size(15, 5);
        this.pnl2.TabIndex = 22;
        // 
        // lblreg
        // 
        this.lblreg.Dock = System.Windows.Forms.DockStyle.Top;
        this.lblreg.Location = new System.Drawing.Point(0, 0);
        this.lblreg.Name = "lblreg";
        this.lblreg.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
        this.lblreg.Size = new System.Drawing.Size(15, 12);
        this.lblreg.TabIndex = 18;
        this.lblreg.Text = "Select column";
        this.lblreg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // RecordPickerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(17, 17);
        this.Controls.Add(this.pnlcpmnt);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "ColumnPicker";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "ColumnPicker";
        this.Load += new System.EventHandler(this.OnLoad);
        this.Shown += new System.EventHandler(this.OnShown);
        ((System.ComponentModel.ISupportInitialize)(this.dgcolumn)).EndInit();
        this.pnlcpmnt.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
}
