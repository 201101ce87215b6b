/*
 * A WinForms control that lists log entries in a read-only grid under a filter box and a count
 * label. AddOrUpdateEntry, under a lock, either adds a row tagged with filterId or finds an
 * existing row and stores its elapsed milliseconds. Typing rebuilds the bound DataView's
 * RowFilter, which always keeps the filterId condition, and the label then shows the visible
 * count. Cell formatting shows elapsed time as a tooltip and turns the colour column into a cell
 * background.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[ComVisible(true)]
public partial class FilterableGrid : UserControl
{
    private object syncRoot;
    private DataTable entriesTable;
    private int filterId;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.DataGridView grid;
    private System.Windows.Forms.TextBox filterTextBox;
    private System.Windows.Forms.Label countLabel;
    private System.Windows.Forms.Panel headerPanel;


    public static string DisplayTitle
    {
        get
        {
            return "bmdefNumFilter";
        }
    }


    /// <summary>
    /// Every row filter starts from this clause, so only rows added with the current filterId can
    /// show; filterId 3 gives "Filter = 3".
    /// </summary>
    private string GetBaseFilter()
    {
        return "Filter = " + filterId.ToString();
    }


    private System.Data.DataView GetFilterView()
    {
        return grid.DataSource as System.Data.DataView;
    }


    private void OnFilterKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        this.ApplyFilter((sender as TextBox).Text);
    }


    /// <summary>
    /// Does nothing unless the grid is bound to a DataView. Empty text resets to the base clause;
    /// other text is escaped and matched as a substring of maxtime or stmtend.
    /// </summary>
    private void ApplyFilter(string text)
    {
        if (this.GetFilterView() != null)
        {
            if (text == "")
                this.GetFilterView().RowFilter = this.GetBaseFilter();
            else
            {
                text = SqlHistoryCapture.EscapeSqlIdentifier(text);
                this.GetFilterView().RowFilter = this.GetBaseFilter() + " AND ( maxtime like '%" + text + "%' OR stmtend like '%" + text + "%' )";
            }

            countLabel.Text = "Count: " + this.GetFilterView().Count;
        }
    }


    public void AddOrUpdateEntry(C13ActionLogEntry entry)
    {
        lock (syncRoot)
        {
            // Row values follow column order, and the fourth starts null until a later call with j
            // set fills it. A 250-character d is shown as its first 219 characters, a newline and
            // "...".
            if (!entry.j)
            {
                entriesTable.Rows.Add(new object[]
                {
                        entry.d,
                        entry.d.Length > 219 ? entry.d.Substring(0, Math.Min(219, entry.d.Length)) + Environment.NewLine + "..." : entry.d,
                        entry.a.ToString("yyyy-MM-dd HH:mm:ss"),
                        null,
                        entry.g.ToArgb().ToString() + ":" + entry.c,
                        filterId
                });
            }
            else
            {
                // The table's primary key must be these two values; with no match the method
                // returns before the grid updates below.
                var _Result = entriesTable.Rows.Find(new object[] {entry.i, entry.a.ToString("yyyy-MM-dd HH:mm:ss")});

                if (_Result == null)
                    return;

                TimeSpan tmsTime = entry.b - entry.a;
                _Result["total_elapsed_time_ms"] = tmsTime.TotalMilliseconds;
            }

            grid.Columns["COLORTXT"].Visible = false;
            if (grid.Rows.Count > 0)
                grid[1, 0].Selected = true;
        }
    }


    private void OnGridCellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
    {
        if (e.ColumnIndex == 3)
        {
            var _Cell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex];

            // 1500 milliseconds shows as 00:00:01.5000000.
            if (_Cell.Value is double)
                _Cell.ToolTipText = TimeSpan.FromMilliseconds(Convert.ToDouble(_Cell.Value)).ToString("c");

        }

        else if (e.ColumnIndex == 4)
        {
            var _Cell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex];
            // Only a value with exactly one colon splits in two: "-65536:abc" paints the cell red,
            // blanks its text and puts abc in the tooltip.
            var _Color = _Cell.Value.ToString().Split(new[] { ":" }, StringSplitOptions.None);

            if (_Color.Length == 2)
            {
                e.FormattingApplied = true;
                e.CellStyle.BackColor = Color.FromArgb(Convert.ToInt32(_Color[0]));
                e.Value = "";
                _Cell.ToolTipText = _Color[1];
            }

        }
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }


    /// <summary>
    /// The grid is added before headerPanel so the fill-docked grid takes the space below the
    /// top-docked panel.
    /// </summary>
    private void InitializeComponent()
    {
        this.grid = new System.Windows.Forms.DataGridView();
        this.filterTextBox = new System.Windows.Forms.TextBox();
        this.countLabel = new System.Windows.Forms.Label();
        this.headerPanel = new System.Windows.Forms.Panel();

        ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
        this.headerPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // grid
        // 
        this.grid.AllowUserToAddRows = false;
        this.grid.AllowUserToDeleteRows = false;
        this.grid.BackgroundColor = System.Drawing.Color.White;
        this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grid.Location = new System.Drawing.Point(0, 19);
        this.grid.MultiSelect = false;
        this.grid.Name = "acu";
        this.grid.ReadOnly = true;
        this.grid.RowHeadersVisible = false;
        this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        this.grid.Size = new System.Drawing.Size(220, 221);
        this.grid.TabIndex = 3;
        this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
        // 
        // filterTextBox
        // 
        this.filterTextBox.BackColor = System.Drawing.SystemColors.Window;
        this.filterTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.filterTextBox.Location = new System.Drawing.Point(0, 0);
        this.filterTextBox.Name = "acv";
        this.filterTextBox.Size = new System.Drawing.Size(222, 19);
        this.filterTextBox.TabIndex = 4;
        this.filterTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnFilterKeyUp);
        // 
        // countLabel
        // 
        this.countLabel.BackColor = System.Drawing.Color.White;
        this.countLabel.Dock = System.Windows.Forms.DockStyle.Right;
        this.countLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.countLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(124)))), ((int)(((byte)(125)))));
        this.countLabel.Location = new System.Drawing.Point(222, 0);
        this.countLabel.Name = "acw";
        this.countLabel.Size = new System.Drawing.Size(223, 19);
        this.countLabel.TabIndex = 5;
        this.countLabel.Text = "Count: 0";
        this.countLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // headerPanel
        // 
        this.headerPanel.Controls.Add(this.countLabel);
        this.headerPanel.Controls.Add(this.filterTextBox);
        this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.headerPanel.Location = new System.Drawing.Point(0, 0);
        this.headerPanel.Name = "acx";
        this.headerPanel.Size = new System.Drawing.Size(220, 19);
        this.headerPanel.TabIndex = 6;
        // 
        // FilterableGrid
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 8F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.grid);
        this.Controls.Add(this.headerPanel);
        this.Name = "af";
        this.Size = new System.Drawing.Size(220, 240);

        ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        this.ResumeLayout(false);

    }
}
