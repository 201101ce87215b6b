/*
 * Shows a borderless pop-up list of Node items in a one-column grid bound to a BindingList, and
 * returns the pick through SelectedItem and DialogResult. Items must be added before the form
 * loads, because Load sizes the form from them. Enter or a double-click takes the current row. A
 * second key, or a given window message arriving while the cursor is outside the form, closes it
 * with no selection once Shown has armed that check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class ItemPickerForm : Form
{
    private BindingList<Node> _data;
    private Node _selectedTool;

    private bool _SelectOnClick;
    private IContainer components;
    private DataGridView dataGridView;
    private System.Windows.Forms.Panel mainPanel;
    private System.Windows.Forms.Panel mainPanel2;
    private Label lblEnterPrompt;
    private System.Windows.Forms.Panel panel1;

    public ItemPickerForm()
    {
        _data = new BindingList<Node>();
        InitializeComponent();
        // Columns are built by hand before DataSource is set, so binding fills only this one
        // column, read from the Node property named by DataPropertyName.
        dataGridView.AutoGenerateColumns = (IntConstants.fi(0) != 0);
        var colLink = new DataGridViewTextBoxColumn
        {
            Name = StringTable.fe(11048),
            HeaderText = StringTable.fe(11045),
            DataPropertyName = StringTable.fe(11057),
            AutoSizeMode = (DataGridViewAutoSizeColumnMode)IntConstants.fi(7),
            ReadOnly = (IntConstants.fi(1) != 0)
        };
        colLink.DefaultCellStyle.Padding = new Padding(IntConstants.fi(5), IntConstants.fi(0), IntConstants.fi(0), IntConstants.fi(0));
        dataGridView.Columns.Add(colLink);
        dataGridView.DataSource = _data;
    }

    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);
        // _SelectOnClick gates this check: it turns on in Shown and off whenever a key or a
        // double-click closes the form.
        if (m.Msg != IntConstants.fi(8) || !_SelectOnClick)
            return;

        Rectangle formRectangle = RectangleToScreen(DisplayRectangle);
        if (formRectangle.Contains(Cursor.Position))
            return;

        DialogResult = (DialogResult)IntConstants.fi(5);
        Close();
    }

    public Node SelectedItem
    {
        get
        {
            return _selectedTool;
        }
    }

    public void AddItem(Node item)
    {
        _data.Add(item);
    }

    public void AddItems(IList<Node> data)
    {
        foreach (var item in data)
            _data.Add(item);
    }

    private void dataGridView_KeyDown(object sender, KeyEventArgs e)
    {
        // Marking Enter handled keeps the grid from acting on it itself, such as moving the
        // current cell down, before KeyUp reads CurrentCell.
        if (e.KeyCode == Keys.Enter)
            e.Handled = (IntConstants.fi(1) != 0);
    }

    private void dataGridView_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            // The no-selection result is set first and overwritten only when a row is current; the
            // row index maps straight into _data because the grid is bound to it and allows no
            // added rows.
            DialogResult = (DialogResult)IntConstants.fi(5);
            if (dataGridView.CurrentCell != null)
            {
                _selectedTool = _data[dataGridView.CurrentCell.RowIndex];
                DialogResult = (DialogResult)IntConstants.fi(1);
                _SelectOnClick = (IntConstants.fi(0) != 0);
            }
            Close();
        }
        else if ((int)e.KeyCode == IntConstants.fi(10))
        {
            DialogResult = (DialogResult)IntConstants.fi(5);
            _selectedTool = null;
            _SelectOnClick = (IntConstants.fi(0) != 0);
            Close();
        }
    }

    private void dataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        DialogResult = (DialogResult)IntConstants.fi(5);
        if (dataGridView.CurrentCell != null)
        {
            _selectedTool = _data[dataGridView.CurrentCell.RowIndex];
            DialogResult = (DialogResult)IntConstants.fi(1);
        }
        _SelectOnClick = (IntConstants.fi(0) != 0);
        Close();
    }

    private void ChooseMenuForm_Load(object sender, EventArgs e)
    {
        // First throws when no items were added, so at least one item is required before the form
        // loads.
        var longestString = _data.OrderByDescending(p => p.Path.Length).First();

        int textWidth;
        using (var graphics = dataGridView.CreateGraphics())
        {
            textWidth = DataGridViewCell.MeasureTextWidth(graphics, longestString.Path, dataGridView.DefaultCellStyle.Font,
                dataGridView.RowTemplate.Height, (TextFormatFlags)IntConstants.fi(0));
        }

        // This is the width needed for the longest path plus cell padding and a vertical scroll
        // bar; the form only widens to it and never narrows.
        var minWidth = textWidth + dataGridView.DefaultCellStyle.Padding.Left + SystemInformation.VerticalScrollBarWidth + IntConstants.fi(11);

        if(minWidth > Width)
            Width = minWidth;

        // Height fits every row plus the prompt and bottom panel: 3 rows of height 20 with a
        // 20-pixel label and a 10-pixel panel give 60 + 20 + 10 + 4 = 94.
        Height = _data.Count * dataGridView.RowTemplate.Height + lblEnterPrompt.Height + mainPanel2.Height + 4;
    }

    private void ChooseMenuForm_Shown(object sender, EventArgs e)
    {
        _SelectOnClick = (IntConstants.fi(1) != 0);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the grid, the prompt label and the panels with layout suspended, and wires the grid's
    /// key and double-click handlers and the form's Load and Shown handlers. The constructor calls
    /// it before adding the column, because the column goes into the grid created here.
    /// </summary>
    private void InitializeComponent()
    {
        var dataGridViewCellStyle = new DataGridViewCellStyle();
        dataGridView = new DataGridView();
        mainPanel = new System.Windows.Forms.Panel();
        panel1 = new System.Windows.Forms.Panel();
        lblEnterPrompt = new Label();
        mainPanel2 = new System.Windows.Forms.Panel();
        ((ISupportInitialize)dataGridView).BeginInit();
        mainPanel.SuspendLayout();
        SuspendLayout();

        dataGridView.AllowUserToAddRows = (IntConstants.fi(0) != 0);
        dataGridView.AllowUserToDeleteRows = (IntConstants.fi(0) != 0);
        dataGridView.AllowUserToOrderColumns = (IntConstants.fi(1) != 0);
        dataGridView.AllowUserToResizeColumns = (IntConstants.fi(0) != 0);
        dataGridView.AllowUserToResizeRows = (IntConstants.fi(0) != 0);
        dataGridView.BackgroundColor = Color.White;
        dataGridView.BorderStyle = (BorderStyle)IntConstants.fi(0);
        dataGridView.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)IntConstants.fi(5);
        dataGridView.ColumnHeadersVisible = (IntConstants.fi(0) != 0);
        dataGridViewCellStyle.Alignment = (DataGridViewContentAlignment)IntConstants.fi(7);
        dataGridViewCellStyle.BackColor = Color.White;
        dataGridViewCellStyle.Font = new Font(StringTable.fe(10895), IntConstants.fk(0), (FontStyle)IntConstants.fi(0), (GraphicsUnit)IntConstants.fi(4), (byte)IntConstants.fi(0));
        dataGridViewCellStyle.ForeColor = Color.Black;
        dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle.WrapMode = (DataGridViewTriState)IntConstants.fi(5);
        dataGridView.DefaultCellStyle = dataGridViewCellStyle;
        dataGridView.Dock = (DockStyle)IntConstants.fi(11);
        dataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
        dataGridView.GridColor = SystemColors.Control;
        dataGridView.Location = new Point(IntConstants.fi(0), 21);
        dataGridView.MultiSelect = (IntConstants.fi(0) != 0);
        dataGridView.Name = StringTable.fe(10996);
        dataGridView.ReadOnly = (IntConstants.fi(1) != 0);
        dataGridView.RowHeadersVisible = (IntConstants.fi(0) != 0);
        dataGridView.RowTemplate.Height = IntConstants.fi(14);
        dataGridView.SelectionMode = (DataGridViewSelectionMode)IntConstants.fi(1);
        dataGridView.Size = new Size(IntConstants.fi(15), IntConstants.fi(16));
        dataGridView.TabIndex = IntConstants.fi(1);
        dataGridView.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(dataGridView_CellMouseDoubleClick);
        dataGridView.KeyDown += new KeyEventHandler(this.dataGridView_KeyDown);
        dataGridView.KeyUp += new KeyEventHandler(this.dataGridView_KeyUp);

        mainPanel.BorderStyle = (BorderStyle)IntConstants.fi(1);
        mainPanel.Controls.Add(dataGridView);
        mainPanel.Controls.Add(panel1);
        mainPanel.Controls.Add(lblEnterPrompt);
        mainPanel.Controls.Add(mainPanel2);
        mainPanel.Dock = (DockStyle)IntConstants.fi(11);
        mainPanel.Location = new Point(IntConstants.fi(0), IntConstants.fi(0));
        mainPanel.Name = StringTable.fe(10945);
        mainPanel.Size = new Size(IntConstants.fi(17), IntConstants.fi(17));
        mainPanel.TabIndex = IntConstants.fi(5);

        panel1.BackColor = Color.Black;
        panel1.Dock = (DockStyle)IntConstants.fi(1);
        panel1.Location = new Point(IntConstants.fi(0), IntConstants.fi(14));
        panel1.Margin = new Padding(IntConstants.fi(5));
        panel1.Name = StringTable.fe(11007);
        panel1.Size = new Size(IntConstants.fi(15), IntConstants.fi(1));
        panel1.TabIndex = 7;

        lblEnterPrompt.Dock = (DockStyle)IntConstants.fi(1);
        lblEnterPrompt.Location = new Point(IntConstants.fi(0), IntConstants.fi(0));
        lblEnterPrompt.Name = StringTable.fe(10898);
        lblEnterPrompt.Padding = new Padding(IntConstants.fi(5), IntConstants.fi(0), IntConstants.fi(0), IntConstants.fi(0));
        lblEnterPrompt.Size = new Size(IntConstants.fi(15), IntConstants.fi(14));
        lblEnterPrompt.TabIndex = 7;
        lblEnterPrompt.Text = StringTable.fe(10950);
        lblEnterPrompt.TextAlign = (ContentAlignment)IntConstants.fi(7);

        mainPanel2.BackColor = Color.FromArgb(IntConstants.fi(0), IntConstants.fi(19), IntConstants.fi(20));
        mainPanel2.Dock = (DockStyle)IntConstants.fi(5);
        mainPanel2.Location = new Point(IntConstants.fi(0), IntConstants.fi(21));
        mainPanel2.Margin = new Padding(IntConstants.fi(5));
        mainPanel2.Name = StringTable.fe(10923);
        mainPanel2.Size = new Size(IntConstants.fi(15), IntConstants.fi(11));
        mainPanel2.TabIndex = IntConstants.fi(22);

        AutoScaleDimensions = new SizeF(IntConstants.fk(1), IntConstants.fk(2));
        AutoScaleMode = (AutoScaleMode)IntConstants.fi(1);
        ClientSize = new Size(IntConstants.fi(17), IntConstants.fi(17));
        Controls.Add(mainPanel);
        FormBorderStyle = (FormBorderStyle)IntConstants.fi(0);
        Name = StringTable.fe(11059);
        ShowIcon = (IntConstants.fi(0) != 0);
        ShowInTaskbar = (IntConstants.fi(0) != 0);
        StartPosition = FormStartPosition.CenterParent;
        Text = StringTable.fe(11059);
        Load += new EventHandler(this.ChooseMenuForm_Load);
        Shown += new EventHandler(this.ChooseMenuForm_Shown);
        ((ISupportInitialize)dataGridView).EndInit();
        mainPanel.ResumeLayout(IntConstants.fi(0) != 0);
        ResumeLayout(IntConstants.fi(0) != 0);
    }
}
