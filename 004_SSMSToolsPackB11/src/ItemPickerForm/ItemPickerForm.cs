/*
 * Shows a borderless list of ListItem rows and lets the user pick one. The constructor binds the
 * grid to a BindingList, so AddItem and AddItems add rows directly. Load resizes the form to fit
 * the rows and the longest text. Enter or a double-click stores the row under the current cell in
 * SelectedItem and closes with OK, and Escape closes with Cancel. The ignoreMouseLeave flag
 * decides whether moving the cursor outside the form also cancels and closes it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System;
using System.Drawing;

public class ItemPickerForm : Form
{
    private BindingList<ListItem> items;
    private ListItem selectedItem;
    private bool ignoreMouseLeave;
    private System.ComponentModel.IContainer components;
    private DataGridView grid;
    private Panel borderPanel;
    private Panel footerPanel;
    private Label headerLabel;
    private Panel separatorPanel;

    public ItemPickerForm()
    {
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn = null;
        selectedItem = null;
        items = new BindingList<ListItem>();
        InitializeComponent();
        // Column auto-generation is off, so the grid shows only the single read-only column built
        // here. That column is bound through DataPropertyName.
        grid.AutoGenerateColumns = false;
        dataGridViewTextBoxColumn = new DataGridViewTextBoxColumn
        {
            Name = ResourceStringLoader.LookupString(36061),
            HeaderText = ResourceStringLoader.LookupString(36040),
            DataPropertyName = ResourceStringLoader.LookupString(36036),
            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            ReadOnly = true
        };
        dataGridViewTextBoxColumn.DefaultCellStyle.Padding = new Padding(2, 0, 0, 0);
        grid.Columns.Add(dataGridViewTextBoxColumn);
        grid.DataSource = items;
    }

    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);
        // The close-on-leave check runs only while ignoreMouseLeave is false. Shown sets the flag
        // to true, and only Enter, Escape or a double-click set it back to false.
        if (m.Msg == 512L && !ignoreMouseLeave)
        {
            Rectangle rectangle = RectangleToScreen(DisplayRectangle);
            if (!rectangle.Contains(Cursor.Position))
            {
                // The rectangle is converted to screen coordinates because Cursor.Position is in
                // screen coordinates.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }

    public ListItem SelectedItem
    {
        get
        {
            return selectedItem;
        }
    }

    public void AddItem(ListItem item)
    {
        items.Add(item);
    }

    public void AddItems(IList<ListItem> newItems)
    {
        foreach (ListItem item in newItems)
        {
            items.Add(item);
        }
    }

    private void OnGridKeyDown(object sender, KeyEventArgs e)
    {
        Keys keyCode = e.KeyCode;
        Keys keys = Keys.Return;
        if (keyCode == keys)
        {
            // Marking Enter as handled on key down stops the grid from moving to the next row, so
            // KeyUp reads the row the user actually had selected.
            e.Handled = true;
        }
    }

    private void OnGridKeyUp(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Return:
                // Cancel is set first, so an Enter press with no current cell still closes the
                // form as cancelled.
                DialogResult = DialogResult.Cancel;
                if (grid.CurrentCell != null)
                {
                    selectedItem = items[grid.CurrentCell.RowIndex];
                    DialogResult = DialogResult.OK;
                    ignoreMouseLeave = false;
                }
                Close();
                break;
            case Keys.Escape:
                DialogResult = DialogResult.Cancel;
                selectedItem = null;
                ignoreMouseLeave = false;
                Close();
                break;
        }
    }

    private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        DataGridViewCell currentCell = grid.CurrentCell;
        if (currentCell != null)
        {
            selectedItem = items[grid.CurrentCell.RowIndex];
            DialogResult = DialogResult.OK;
        }
        ignoreMouseLeave = false;
        Close();
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        // Items must already have been added before Load, because First throws on an empty list.
        ListItem longestItem = items.OrderByDescending((ListItem item) => item.f.Length).First();
        using (Graphics graphics = grid.CreateGraphics())
        {
            // The width is the measured text plus 2 px of cell padding, the scrollbar width and 5
            // px of slack. The form only grows, never shrinks.
            int num = DataGridViewCell.MeasureTextWidth(graphics, longestItem.f, grid.DefaultCellStyle.Font, grid.RowTemplate.Height, TextFormatFlags.Default) + grid.DefaultCellStyle.Padding.Left + SystemInformation.VerticalScrollBarWidth + 5;
            if (num > Width)
            {
                Width = num;
            }
        }
        // For example, 10 rows of 14 px plus a 14 px header, a 5 px footer and 4 px come to 163
        // px.
        Height = items.Count * grid.RowTemplate.Height + headerLabel.Height + footerPanel.Height + 4;
    }

    private void OnFormShown(object sender, EventArgs e)
    {
        ignoreMouseLeave = true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The fill-docked grid is added to borderPanel first and the top- and bottom-docked panels
    /// after it. The panels dock first, and the grid fills the space that is left.
    /// RowTemplate.Height of 14 feeds the height formula used in OnFormLoad.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
        grid = new DataGridView();
        borderPanel = new Panel();
        separatorPanel = new Panel();
        headerLabel = new Label();
        footerPanel = new Panel();
        ((ISupportInitialize)grid).BeginInit();
        borderPanel.SuspendLayout();
        SuspendLayout();
        grid.AllowUserToAddRows = false;
        grid.AllowUserToDeleteRows = false;
        grid.AllowUserToOrderColumns = true;
        grid.AllowUserToResizeColumns = false;
        grid.AllowUserToResizeRows = false;
        grid.BackgroundColor = Color.White;
        grid.BorderStyle = BorderStyle.None;
        grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        grid.ColumnHeadersVisible = false;
        dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle.BackColor = Color.White;
        dataGridViewCellStyle.Font = new Font(ResourceStringLoader.LookupString(36026), 8f, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle.ForeColor = Color.Black;
        dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
        grid.DefaultCellStyle = dataGridViewCellStyle;
        grid.Dock = DockStyle.Fill;
        grid.EditMode = DataGridViewEditMode.EditProgrammatically;
        grid.GridColor = SystemColors.Control;
        grid.Location = new Point(0, 13);
        grid.MultiSelect = false;
        grid.Name = ResourceStringLoader.LookupString(35979);
        grid.ReadOnly = true;
        grid.RowHeadersVisible = false;
        grid.RowTemplate.Height = 14;
        grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        grid.Size = new Size(197, 199);
        grid.TabIndex = 1;
        grid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
        grid.KeyDown += OnGridKeyDown;
        grid.KeyUp += OnGridKeyUp;
        borderPanel.BorderStyle = BorderStyle.FixedSingle;
        borderPanel.Controls.Add(grid);
        borderPanel.Controls.Add(separatorPanel);
        borderPanel.Controls.Add(headerLabel);
        borderPanel.Controls.Add(footerPanel);
        borderPanel.Dock = DockStyle.Fill;
        borderPanel.Location = new Point(0, 0);
        borderPanel.Name = ResourceStringLoader.LookupString(35993);
        borderPanel.Size = new Size(199, 199);
        borderPanel.TabIndex = 2;
        separatorPanel.BackColor = Color.Black;
        separatorPanel.Dock = DockStyle.Top;
        separatorPanel.Location = new Point(0, 14);
        separatorPanel.Margin = new Padding(2);
        separatorPanel.Name = ResourceStringLoader.LookupString(36015);
        separatorPanel.Size = new Size(197, 1);
        separatorPanel.TabIndex = 7;
        headerLabel.Dock = DockStyle.Top;
        headerLabel.Location = new Point(0, 0);
        headerLabel.Name = ResourceStringLoader.LookupString(36006);
        headerLabel.Padding = new Padding(2, 0, 0, 0);
        headerLabel.Size = new Size(197, 14);
        headerLabel.TabIndex = 7;
        headerLabel.Text = ResourceStringLoader.LookupString(35954);
        headerLabel.TextAlign = ContentAlignment.MiddleLeft;
        footerPanel.BackColor = Color.FromArgb(0, 237, 230);
        footerPanel.Dock = DockStyle.Bottom;
        footerPanel.Location = new Point(0, 185);
        footerPanel.Margin = new Padding(2);
        footerPanel.Name = ResourceStringLoader.LookupString(35984);
        footerPanel.Size = new Size(197, 5);
        footerPanel.TabIndex = 6;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(199, 199);
        Controls.Add(borderPanel);
        FormBorderStyle = FormBorderStyle.None;
        Name = ResourceStringLoader.LookupString(35968);
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = ResourceStringLoader.LookupString(35968);
        Load += OnFormLoad;
        Shown += OnFormShown;
        ((ISupportInitialize)grid).EndInit();
        borderPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
