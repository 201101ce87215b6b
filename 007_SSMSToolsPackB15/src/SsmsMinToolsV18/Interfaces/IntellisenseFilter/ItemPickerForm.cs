/*
 * Borderless popup that shows a single-column grid of TreeNode2 paths and lets the user pick one.
 * Callers fill it with AddItem or AddItems before showing it; on Load it widens itself to fit the
 * longest path and sets its height from the row count. Enter or a double-click stores the row
 * under the current cell as SelectedItem with DialogResult OK. Escape, or a window message with a
 * particular IntConstants code arriving after Shown while the cursor is outside the form, closes
 * it as Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class ItemPickerForm : Form
{
	private BindingList<TreeNode2> items;

	private TreeNode2 selectedItem = null;

	/// <summary>
	/// Set in OnFormShown so the outside-cursor check in WndProc cannot close the form before it is
	/// visible.
	/// </summary>
	private bool isShown;

	private IContainer components;

	private DataGridView itemsGrid;

	private Panel borderPanel;

	private Panel bottomPanel;

	private Label titleLabel;

	private Panel separatorPanel;

	public ItemPickerForm()
	{
		items = new BindingList<TreeNode2>();
		InitializeComponent();
		// Without this the grid would add columns for every TreeNode2 property; only the path
		// column added below is shown.
		itemsGrid.AutoGenerateColumns = false;
		DataGridViewTextBoxColumn pathColumn = new DataGridViewTextBoxColumn
		{
			Name = StringConstants.fe(30035),
			HeaderText = StringConstants.fe(30062),
			DataPropertyName = StringConstants.fe(30074),
			AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
			ReadOnly = true
		};
		pathColumn.DefaultCellStyle.Padding = new Padding(2, 0, 0, 0);
		itemsGrid.Columns.Add(pathColumn);
		itemsGrid.DataSource = items;
	}

	protected override void WndProc(ref Message m)
	{
		base.WndProc(ref m);
		if (m.Msg == IntConstants.fi(8) && isShown)
		{
			Rectangle screenRectangle = RectangleToScreen(DisplayRectangle);
			if (!screenRectangle.Contains(Cursor.Position))
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}
	}

	public TreeNode2 SelectedItem
	{
		get
		{
			return selectedItem;
		}
	}

	public void AddItem(TreeNode2 item)
	{
		items.Add(item);
	}

	public void AddItems(IList<TreeNode2> newItems)
	{
		foreach (TreeNode2 item in newItems)
		{
			items.Add(item);
		}
	}

	private void OnGridKeyDown(object sender, KeyEventArgs e)
	{
		// Marking Enter handled stops the grid's own Enter handling, so KeyUp still finds the
		// highlighted row as the current cell.
		if (e.KeyCode == Keys.Enter)
		{
			e.Handled = true;
		}
	}

	private void OnGridKeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter)
		{
			// Cancel is set first so that, with no current cell, the form closes as Cancel.
			DialogResult = DialogResult.Cancel;
			if (itemsGrid.CurrentCell != null)
			{
				// Row index maps straight into items because the grid is bound to that list.
				selectedItem = items[itemsGrid.CurrentCell.RowIndex];
				DialogResult = DialogResult.OK;
				isShown = false;
			}
			Close();
		}
		else if (e.KeyCode == Keys.Escape)
		{
			DialogResult = DialogResult.Cancel;
			isShown = false;
			selectedItem = null;
			Close();
		}
	}

	private void OnGridCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
	{
		DialogResult = DialogResult.Cancel;
		if (itemsGrid.CurrentCell != null)
		{
			selectedItem = items[itemsGrid.CurrentCell.RowIndex];
			DialogResult = DialogResult.OK;
		}
		isShown = false;
		Close();
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
		// First throws if no items were added, so the form must be filled before it loads.
		TreeNode2 longestItem = items.OrderByDescending(item => item.Path.Length).First();
		int textWidth = 0;
		using (Graphics graphics = itemsGrid.CreateGraphics())
		{
			textWidth = DataGridViewCell.MeasureTextWidth(graphics, longestItem.Path, itemsGrid.DefaultCellStyle.Font, itemsGrid.RowTemplate.Height, TextFormatFlags.Default);
		}
		// Width only grows, never shrinks; for example 300 px of text, padding 0 and a 17 px
		// scroll bar give 322.
		int requiredWidth = textWidth + itemsGrid.DefaultCellStyle.Padding.Left + SystemInformation.VerticalScrollBarWidth + 5;
		if (requiredWidth > Width)
		{
			Width = requiredWidth;
		}
		// Height always follows the row count, for example four rows of height h give 4h plus the
		// title and bottom panel heights plus 4.
		Height = items.Count * itemsGrid.RowTemplate.Height + titleLabel.Height + bottomPanel.Height + 4;
	}

	private void OnFormShown(object sender, EventArgs e)
	{
		isShown = true;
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
	/// Builds the layout: a bordered panel holding the title label and separator at top, a colored
	/// strip at bottom and the grid filling the rest, and wires the grid's key and double-click
	/// handlers and the form's Load and Shown events.
	/// </summary>
	private void InitializeComponent()
	{
		DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
		itemsGrid = new DataGridView();
		borderPanel = new Panel();
		separatorPanel = new Panel();
		titleLabel = new Label();
		bottomPanel = new Panel();
		((ISupportInitialize)itemsGrid).BeginInit();
		borderPanel.SuspendLayout();
		SuspendLayout();
		itemsGrid.AllowUserToAddRows = false;
		itemsGrid.AllowUserToDeleteRows = false;
		itemsGrid.AllowUserToOrderColumns = true;
		itemsGrid.AllowUserToResizeColumns = false;
		itemsGrid.AllowUserToResizeRows = false;
		itemsGrid.BackgroundColor = Color.White;
		itemsGrid.BorderStyle = BorderStyle.None;
		itemsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		itemsGrid.ColumnHeadersVisible = false;
		cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		cellStyle.BackColor = Color.White;
		cellStyle.Font = new Font(StringConstants.fe(30004), IntConstants.fk(0), FontStyle.Regular, GraphicsUnit.Point, 0);
		cellStyle.ForeColor = Color.Black;
		cellStyle.SelectionBackColor = SystemColors.Highlight;
		cellStyle.SelectionForeColor = SystemColors.HighlightText;
		cellStyle.WrapMode = DataGridViewTriState.False;
		itemsGrid.DefaultCellStyle = cellStyle;
		itemsGrid.Dock = DockStyle.Fill;
		itemsGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
		itemsGrid.GridColor = SystemColors.Control;
		itemsGrid.Location = new Point(0, IntConstants.fi(13));
		itemsGrid.MultiSelect = false;
		itemsGrid.Name = StringConstants.fe(30072);
		itemsGrid.ReadOnly = true;
		itemsGrid.RowHeadersVisible = false;
		itemsGrid.RowTemplate.Height = IntConstants.fi(14);
		itemsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		itemsGrid.Size = new Size(IntConstants.fi(15), IntConstants.fi(16));
		itemsGrid.TabIndex = 1;
		itemsGrid.CellMouseDoubleClick += OnGridCellMouseDoubleClick;
		itemsGrid.KeyDown += OnGridKeyDown;
		itemsGrid.KeyUp += OnGridKeyUp;
		borderPanel.BorderStyle = BorderStyle.FixedSingle;
		borderPanel.Controls.Add(itemsGrid);
		borderPanel.Controls.Add(separatorPanel);
		borderPanel.Controls.Add(titleLabel);
		borderPanel.Controls.Add(bottomPanel);
		borderPanel.Dock = DockStyle.Fill;
		borderPanel.Location = new Point(0, 0);
		borderPanel.Name = StringConstants.fe(29960);
		borderPanel.Size = new Size(IntConstants.fi(17), IntConstants.fi(17));
		borderPanel.TabIndex = 2;
		separatorPanel.BackColor = Color.Black;
		separatorPanel.Dock = DockStyle.Top;
		separatorPanel.Location = new Point(0, IntConstants.fi(14));
		separatorPanel.Margin = new Padding(2);
		separatorPanel.Name = StringConstants.fe(30013);
		separatorPanel.Size = new Size(IntConstants.fi(15), 1);
		separatorPanel.TabIndex = IntConstants.fi(18);
		titleLabel.Dock = DockStyle.Top;
		titleLabel.Location = new Point(0, 0);
		titleLabel.Name = StringConstants.fe(30065);
		titleLabel.Padding = new Padding(2, 0, 0, 0);
		titleLabel.Size = new Size(IntConstants.fi(15), IntConstants.fi(14));
		titleLabel.TabIndex = IntConstants.fi(18);
		titleLabel.Text = StringConstants.fe(29955);
		titleLabel.TextAlign = ContentAlignment.MiddleLeft;
		bottomPanel.BackColor = Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
		bottomPanel.Dock = DockStyle.Bottom;
		bottomPanel.Location = new Point(0, IntConstants.fi(21));
		bottomPanel.Margin = new Padding(2);
		bottomPanel.Name = StringConstants.fe(30010);
		bottomPanel.Size = new Size(IntConstants.fi(15), 5);
		bottomPanel.TabIndex = IntConstants.fi(22);
		AutoScaleDimensions = new SizeF(IntConstants.fk(1), IntConstants.fk(2));
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(IntConstants.fi(17), IntConstants.fi(17));
		Controls.Add(borderPanel);
		FormBorderStyle = FormBorderStyle.None;
		Name = StringConstants.fe(30169);
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = StringConstants.fe(30169);
		Load += OnFormLoad;
		Shown += OnFormShown;
		((ISupportInitialize)itemsGrid).EndInit();
		borderPanel.ResumeLayout(false);
		ResumeLayout(false);
	}
}
