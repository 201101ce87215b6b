/*
 * Shows a borderless pick-list of TreeNode items in a single-column, read-only grid and hands back
 * the chosen one through SelectedItem. Callers fill the BindingList with AddItem or AddItems
 * before showing the dialog, and Load then sizes the form to the longest Path and the row count.
 * Enter, a double click, Escape, or a click outside the form after Shown ends the dialog, and
 * DialogResult is OK only when a row was current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public partial class SelectionDialog : Form
{
    private BindingList<TreeNode> items;
    private TreeNode selectedItem;
    private bool isShown;

    public SelectionDialog()
    {
        selectedItem = null;
        items = new BindingList<TreeNode>();
        InitializeComponent();
        // Turned off so the grid shows only the one column below, bound through its
        // DataPropertyName; because the source is a BindingList, items added later appear without
        // rebinding.
        dgvNames.AutoGenerateColumns = false;
        DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn
        {
            Name = StringTable.fd(13322),
            HeaderText = StringTable.fd(13431),
            DataPropertyName = StringTable.fd(13411),
            AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            ReadOnly = true
        };
        column.DefaultCellStyle.Padding = new Padding(2, 0, 0, 0);
        dgvNames.Columns.Add(column);
        dgvNames.DataSource = items;
    }

    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);
        // isShown keeps this from closing the form before Shown has run; after that, a matching
        // message with the cursor outside the on-screen display area cancels and closes the
        // dialog.
        if (m.Msg == IntTable.fh(8) && isShown)
        {
            Rectangle bounds = this.RectangleToScreen(this.DisplayRectangle);
            if (!bounds.Contains(Cursor.Position))
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }
    }

    public TreeNode SelectedItem
    {
        get { return selectedItem; }
    }

    public void AddItem(TreeNode item)
    {
        items.Add(item);
    }

    public void AddItems(IList<TreeNode> newItems)
    {
        foreach (TreeNode item in newItems)
        {
            items.Add(item);
        }
    }

    private void dgvNames_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            // Marking Enter as handled stops the grid from moving to the next row, so KeyUp still
            // reads the row the user was on.
            e.Handled = true;
        }
    }

    private void dgvNames_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            DialogResult = DialogResult.Cancel;
            if (dgvNames.CurrentCell != null)
            {
                selectedItem = items[dgvNames.CurrentCell.RowIndex];
                DialogResult = DialogResult.OK;
                isShown = false;
            }
            Close();
        }
        else if (e.KeyCode == Keys.Escape)
        {
            DialogResult = DialogResult.Cancel;
            selectedItem = null;
            isShown = false;
            Close();
        }
    }

    private void dgvNames_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        if (dgvNames.CurrentCell != null)
        {
            selectedItem = items[dgvNames.CurrentCell.RowIndex];
            DialogResult = DialogResult.OK;
        }
        isShown = false;
        Close();
    }

    private void SelectionDialog_Load(object sender, EventArgs e)
    {
        // First() throws on an empty list, so at least one item must be added before the dialog
        // loads.
        TreeNode longest = items.OrderByDescending(item => item.Path.Length).First();
        int textWidth = 0;
        using (Graphics graphics = dgvNames.CreateGraphics())
        {
            textWidth = DataGridViewCell.MeasureTextWidth(graphics, longest.Path, dgvNames.DefaultCellStyle.Font, dgvNames.RowTemplate.Height, TextFormatFlags.Default);
        }
        int width = textWidth + dgvNames.DefaultCellStyle.Padding.Left + SystemInformation.VerticalScrollBarWidth + 5;
        // The width only grows to fit the text and never shrinks below the designed size.
        if (width > this.Width)
        {
            this.Width = width;
        }
        // For example, 10 rows give 10 × 17 + 17 (label) + 5 (bottom strip) + 4 = 196 pixels,
        // using the heights set in InitializeComponent.
        this.Height = items.Count * dgvNames.RowTemplate.Height + lbl.Height + panel5.Height + 4;
    }

    private void SelectionDialog_Shown(object sender, EventArgs e)
    {
        isShown = true;
    }
}
