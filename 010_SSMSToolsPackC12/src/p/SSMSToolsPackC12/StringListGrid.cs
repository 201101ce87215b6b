/*
 * A user control that shows a list of strings under a titled, color-coded header. The constructor
 * builds the controls in InitializeComponent, then uses the span value for both the title text and
 * the left stripe color. It adds one centered text column tagged 0 and one row per item. It sizes
 * the control to fit every row, and the CellPainting handler clears the outer borders of body
 * cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public partial class StringListGrid : UserControl
{
    private Span span;
    private int preferredHeight;
    private System.ComponentModel.IContainer components;
    private DataGridView grid;
    private Label titleLabel;
    private Panel colorPanel;

    private Panel headerPanel;

    private Panel separatorPanel;

    public StringListGrid(Span span, IList<string> items)
    {
        DataGridViewTextBoxColumn column;
        this.span = span;
        InitializeComponent();
        titleLabel.Text = this.span.ToString();
        // The span's integer value is read as a 32-bit ARGB color, so its top byte sets the
        // stripe's alpha.
        colorPanel.BackColor = System.Drawing.Color.FromArgb((int)this.span);
        Name = span.ToString();
        column = new DataGridViewTextBoxColumn();
        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
        column.Name = ";J~T";
        column.HeaderText = "";
        column.Frozen = true;
        column.Tag = 0;
        grid.Columns.Add(column);
        foreach (string item in items)
        {
            grid.Rows.Add(item);
        }

        // Height is the visible rows plus column header, plus the 110-pixel header panel, plus 2;
        // visible rows totalling 66 give 66+27+110+2 = 205.
        preferredHeight = GetRowsHeight(grid) + headerPanel.Height + 2;
        Height = preferredHeight;
        // DoubleBuffered is protected on Control, so it can only be set through reflection with
        // NonPublic.
        grid.GetType()
            .GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(grid, true, null);
    }

    public int GetMinimumColumnTag()
    {
        // Each column's Tag must be a boxed int or the cast throws, and Min throws on zero
        // columns.
        return System.Linq.Enumerable.Min(System.Linq.Enumerable.OfType<DataGridViewColumn>(grid.Columns), (DataGridViewColumn column) => (int)column.Tag);
    }

    private int GetColumnsWidth(DataGridView view)
    {
        return view.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) + 8;
    }

    private int GetRowsHeight(DataGridView view)
    {
        return view.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + view.ColumnHeadersHeight;
    }

    private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        DataGridView view;
        // Row index -1 is the column header, which keeps all its borders.
        if (e.RowIndex >= 0)
        {
            view = sender as DataGridView;
            // Because of the else-if, the single column here (both first and last) loses only its
            // left border.
            if (e.ColumnIndex == 0)
            {
                e.AdvancedBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            }
            else if (e.ColumnIndex == view.Columns.Count - 1)
            {
                e.AdvancedBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            }

            if (e.RowIndex == view.Rows.Count - 1)
            {
                e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.None;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (!disposing)
        {
        }
        else if (components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        DataGridViewCellStyle cellStyle;
        DataGridViewCellStyle headerStyle;
        headerStyle = new DataGridViewCellStyle();
        cellStyle = new DataGridViewCellStyle();
        grid = new DataGridView();
        titleLabel = new Label();
        colorPanel = new Panel();
        headerPanel = new Panel();
        separatorPanel = new Panel();
        ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
        headerPanel.SuspendLayout();
        SuspendLayout();
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.BackgroundColor = System.Drawing.SystemColors.Control;
        grid.BorderStyle = BorderStyle.None;
        grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        grid.Dock = DockStyle.Fill;
        grid.GridColor = System.Drawing.SystemColors.Control;
        grid.Location = new System.Drawing.Point(5, 110);
        grid.Name = ";J~C";
        cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        cellStyle.BackColor = System.Drawing.Color.White;
        cellStyle.Font = new System.Drawing.Font(";J~E", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        cellStyle.ForeColor = System.Drawing.Color.Black;
        cellStyle.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
        cellStyle.SelectionForeColor = System.Drawing.Color.Black;
        cellStyle.WrapMode = DataGridViewTriState.False;
        grid.DefaultCellStyle = cellStyle;
        grid.RowHeadersVisible = false;
        grid.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        grid.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
        grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        grid.Size = new System.Drawing.Size(520, 344);
        grid.TabIndex = 0;
        grid.CellPainting += new DataGridViewCellPaintingEventHandler(Grid_CellPainting);
        headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        headerStyle.BackColor = System.Drawing.Color.White;
        headerStyle.Font = new System.Drawing.Font(";J~E", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        headerStyle.SelectionBackColor = System.Drawing.Color.White;
        headerStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
        headerStyle.WrapMode = DataGridViewTriState.True;
        grid.ColumnHeadersDefaultCellStyle = headerStyle;
        grid.ColumnHeadersHeight = 27;
        grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        titleLabel.BackColor = System.Drawing.SystemColors.Control;
        titleLabel.Dock = DockStyle.Fill;
        titleLabel.Font = new System.Drawing.Font(";J~E", 6.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        titleLabel.Location = new System.Drawing.Point(0, 0);
        titleLabel.Name = ";J~Q";
        titleLabel.Size = new System.Drawing.Size(520, 110);
        titleLabel.TabIndex = 1;
        titleLabel.Text = "";
        titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        colorPanel.BackColor = System.Drawing.Color.White;
        colorPanel.Dock = DockStyle.Left;
        colorPanel.Location = new System.Drawing.Point(0, 0);
        colorPanel.Name = ";J~H";
        colorPanel.Size = new System.Drawing.Size(5, 466);
        colorPanel.TabIndex = 2;
        headerPanel.Controls.Add(titleLabel);
        headerPanel.Dock = DockStyle.Top;
        headerPanel.Location = new System.Drawing.Point(5, 0);
        headerPanel.Name = ";J~I";
        headerPanel.Size = new System.Drawing.Size(520, 110);
        headerPanel.TabIndex = 3;
        separatorPanel.BackColor = System.Drawing.Color.Black;
        separatorPanel.Dock = DockStyle.Top;
        separatorPanel.Location = new System.Drawing.Point(5, 110);
        separatorPanel.Name = ";J~P";
        separatorPanel.Size = new System.Drawing.Size(520, 1);
        separatorPanel.TabIndex = 3;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 8F);
        AutoScaleMode = AutoScaleMode.Font;
        BorderStyle = BorderStyle.FixedSingle;
        Controls.Add(separatorPanel);
        Controls.Add(grid);
        Controls.Add(headerPanel);
        Controls.Add(colorPanel);
        Name = ";J~A";
        Size = new System.Drawing.Size(468, 466);
        ((System.ComponentModel.ISupportInitialize)grid).EndInit();
        headerPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
