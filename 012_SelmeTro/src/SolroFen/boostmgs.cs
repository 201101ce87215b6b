/*
 * A borderless popup lets the user pick one string from a list and narrow it by typing. The
 * constructor sizes the width from the longest item, then fills the grid. Each filter edit matches
 * against the full item list and refills the grid, which also recomputes the height. Navigation
 * keys typed in the filter box are sent to the grid while the box keeps focus. ProcessKey records
 * the selected row's text for GetResult and closes the form on its accept key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

internal sealed class ItemPickerForm2 : Form
{
	private IList<string> items;
	private string currentValue;
	private string result;
	private System.ComponentModel.IContainer components;
	private Panel mainPanel;
	private Panel dragPanel;
	private TextBox filterTextBox;
	private DataGridView itemsGrid;
	private DataGridViewTextBoxColumn valueColumn;
	private Panel filterPanel;
	private Button okButton;

	public ItemPickerForm2(IList<string> items, string selectedValue)
	{
		this.items = items;
		currentValue = selectedValue;
		InitializeComponent();
		using (Graphics graphics = CreateGraphics())
		{
			// The empty seed makes an empty list measure as "", so the width is just the margin;
			// on equal lengths the later item wins, e.g. ["ab","cd","e"] picks "cd".
			string longest = this.items.Aggregate("", (longer, next) => longer.Length > next.Length ? longer : next);
			SizeF size = graphics.MeasureString(longest, itemsGrid.DefaultCellStyle.Font);
			Width = Math.Min(Convert.ToInt32(size.Width) + EmbeddedDataReader.GetInt(35), EmbeddedDataReader.GetInt(32));
		}

		PopulateGrid(this.items);
	}

	public string GetResult()
	{
		return result;
	}

	private void SetResult(string value)
	{
		result = value;
	}

	private void PopulateGrid(IList<string> values)
	{
		itemsGrid.Rows.Clear();
		if (values.Count > EmbeddedDataReader.GetInt(0))
		{
			foreach (string value in values)
			{
				DataGridViewCell cell = itemsGrid.Rows[itemsGrid.Rows.Add()].Cells[EmbeddedDataReader.GetInt(0)];
				cell.Value = value;
				// Exact, case-sensitive match against the value given at construction, so only
				// identical entries are shaded.
				if (value == currentValue)
				{
					cell.Style.BackColor = Color.FromArgb(EmbeddedDataReader.GetInt(409), EmbeddedDataReader.GetInt(409), EmbeddedDataReader.GetInt(409));
				}
			}

			// Clearing the current cell after the refill leaves no row focused, which the key
			// forwarding in FilterTextBox_KeyDown checks.
			itemsGrid.CurrentCell = null;
			if (values.Count == EmbeddedDataReader.GetInt(1))
			{
				itemsGrid.Rows[EmbeddedDataReader.GetInt(0)].Selected = EmbeddedDataReader.GetInt(1) != 0;
			}
		}

		// Height grows with the row count, capped by the same embedded limit used for the width.
		Height = Math.Min(itemsGrid.RowTemplate.Height * itemsGrid.Rows.Count + EmbeddedDataReader.GetInt(186), EmbeddedDataReader.GetInt(32));
	}

	private void DragArea_MouseDown(object sender, MouseEventArgs e)
	{
		if ((int)e.Button == EmbeddedDataReader.GetInt(215))
		{
			Duplex.ReleaseCapture();
			Duplex.SendMessage(Handle, EmbeddedDataReader.GetInt(144), EmbeddedDataReader.GetInt(4), EmbeddedDataReader.GetInt(0));
		}
	}

	private void FilterTextBox_TextChanged(object sender, EventArgs e)
	{
		// Both sides are lowercased, so matching ignores case; empty text matches every item
		// because Contains("") is true.
		string filterText = (sender as TextBox).Text.ToLower();
		List<string> filtered = items.Where(item => item.ToLower().Contains(filterText)).ToList();
		PopulateGrid(filtered);
	}

	private void FilterTextBox_KeyDown(object sender, KeyEventArgs e)
	{
		if ((int)e.KeyCode == EmbeddedDataReader.GetInt(133) || (int)e.KeyCode == EmbeddedDataReader.GetInt(71) || (int)e.KeyCode == EmbeddedDataReader.GetInt(48) || (int)e.KeyCode == EmbeddedDataReader.GetInt(281))
		{
			string keyText = "";
			if ((int)e.KeyCode == EmbeddedDataReader.GetInt(48))
			{
				keyText = StringLookup.GetString(93287);
			}
			else if ((int)e.KeyCode == EmbeddedDataReader.GetInt(281))
			{
				keyText = StringLookup.GetString(93292);
			}
			else if ((int)e.KeyCode == EmbeddedDataReader.GetInt(133))
			{
				keyText = StringLookup.GetString(93297);
			}
			else if ((int)e.KeyCode == EmbeddedDataReader.GetInt(71))
			{
				keyText = StringLookup.GetString(93300);
			}

			// Read before the grid takes focus, so a grid with no current cell gets focus but no
			// forwarded key.
			bool noCurrentCell = itemsGrid.CurrentCell == null;
			itemsGrid.Focus();
			if (!noCurrentCell)
			{
				SendKeys.SendWait(StringLookup.GetString(93305) + keyText + StringLookup.GetString(93307));
			}

			(sender as TextBox).Focus();
			// Marking the key handled keeps the text box from acting on it as well.
			e.Handled = EmbeddedDataReader.GetInt(1) != 0;
			return;
		}

		ProcessKey(e);
	}

	private void ProcessKey(KeyEventArgs e)
	{
		if (itemsGrid.SelectedRows.Count == EmbeddedDataReader.GetInt(1))
		{
			// The result is recorded on every call, even when the key does not close the form, so
			// GetResult returns null only until a row has been recorded.
			SetResult(itemsGrid.SelectedRows[EmbeddedDataReader.GetInt(0)].Cells[EmbeddedDataReader.GetInt(0)].Value.ToString());
		}

		if ((int)e.KeyCode == EmbeddedDataReader.GetInt(31) || (int)e.KeyCode == EmbeddedDataReader.GetInt(31))
		{
			DialogResult = (DialogResult)EmbeddedDataReader.GetInt(1);
			Close();
		}
	}

	private void ItemPickerForm2_Shown(object sender, EventArgs e)
	{
		itemsGrid.CurrentCell = null;
		filterTextBox.Focus();
	}

	private void ItemPickerForm2_KeyUp(object sender, KeyEventArgs e)
	{
		if ((int)e.KeyCode == EmbeddedDataReader.GetInt(146))
		{
			DialogResult = (DialogResult)EmbeddedDataReader.GetInt(4);
			Close();
		}
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		// The button and double-click build the accept key so they share ProcessKey's
		// record-and-close path.
		ProcessKey(new KeyEventArgs((Keys)EmbeddedDataReader.GetInt(31)));
	}

	private void ItemsGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		ProcessKey(new KeyEventArgs((Keys)EmbeddedDataReader.GetInt(31)));
	}

	private void ItemsGrid_KeyUp(object sender, KeyEventArgs e)
	{
		ProcessKey(e);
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
	/// Layout is suspended while the controls are configured and resumed only after all are added.
	/// </summary>
	private void InitializeComponent()
	{
		mainPanel = new Panel();
		itemsGrid = new DataGridView();
		valueColumn = new DataGridViewTextBoxColumn();
		filterPanel = new Panel();
		filterTextBox = new TextBox();
		okButton = new Button();
		dragPanel = new Panel();
		mainPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(itemsGrid)).BeginInit();
		filterPanel.SuspendLayout();
		SuspendLayout();
		mainPanel.BorderStyle = (BorderStyle)EmbeddedDataReader.GetInt(1);
		mainPanel.Controls.Add(itemsGrid);
		mainPanel.Controls.Add(filterPanel);
		mainPanel.Controls.Add(dragPanel);
		mainPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
		mainPanel.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
		mainPanel.Name = StringLookup.GetString(93309);
		mainPanel.Size = new Size(EmbeddedDataReader.GetInt(583), EmbeddedDataReader.GetInt(90));
		mainPanel.TabIndex = EmbeddedDataReader.GetInt(122);
		itemsGrid.AllowUserToAddRows = EmbeddedDataReader.GetInt(0) != 0;
		itemsGrid.AllowUserToDeleteRows = EmbeddedDataReader.GetInt(0) != 0;
		itemsGrid.AllowUserToResizeColumns = EmbeddedDataReader.GetInt(0) != 0;
		itemsGrid.AllowUserToResizeRows = EmbeddedDataReader.GetInt(0) != 0;
		itemsGrid.BackgroundColor = Color.White;
		itemsGrid.BorderStyle = (BorderStyle)EmbeddedDataReader.GetInt(0);
		itemsGrid.CellBorderStyle = (DataGridViewCellBorderStyle)EmbeddedDataReader.GetInt(33);
		itemsGrid.ColumnHeadersHeightSizeMode = (DataGridViewColumnHeadersHeightSizeMode)EmbeddedDataReader.GetInt(4);
		itemsGrid.ColumnHeadersVisible = EmbeddedDataReader.GetInt(0) != 0;
		DataGridViewColumnCollection columns = itemsGrid.Columns;
		DataGridViewColumn[] newColumns = new DataGridViewColumn[EmbeddedDataReader.GetInt(1)];
		newColumns[EmbeddedDataReader.GetInt(0)] = valueColumn;
		columns.AddRange(newColumns);
		itemsGrid.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
		itemsGrid.GridColor = Color.White;
		itemsGrid.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(56));
		itemsGrid.MultiSelect = EmbeddedDataReader.GetInt(0) != 0;
		itemsGrid.Name = StringLookup.GetString(93252);
		itemsGrid.ReadOnly = EmbeddedDataReader.GetInt(1) != 0;
		itemsGrid.RowHeadersVisible = EmbeddedDataReader.GetInt(0) != 0;
		itemsGrid.RowTemplate.Height = EmbeddedDataReader.GetInt(22);
		itemsGrid.SelectionMode = (DataGridViewSelectionMode)EmbeddedDataReader.GetInt(1);
		itemsGrid.Size = new Size(EmbeddedDataReader.GetInt(475), EmbeddedDataReader.GetInt(282));
		itemsGrid.TabIndex = EmbeddedDataReader.GetInt(1);
		itemsGrid.CellDoubleClick += new DataGridViewCellEventHandler(ItemsGrid_CellDoubleClick);
		itemsGrid.KeyUp += new KeyEventHandler(ItemsGrid_KeyUp);
		valueColumn.AutoSizeMode = (DataGridViewAutoSizeColumnMode)EmbeddedDataReader.GetInt(30);
		valueColumn.HeaderText = StringLookup.GetString(93263);
		valueColumn.Name = StringLookup.GetString(93263);
		valueColumn.ReadOnly = EmbeddedDataReader.GetInt(1) != 0;
		filterPanel.Controls.Add(filterTextBox);
		filterPanel.Controls.Add(okButton);
		filterPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(1);
		filterPanel.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
		filterPanel.Name = StringLookup.GetString(93271);
		filterPanel.Size = new Size(EmbeddedDataReader.GetInt(475), EmbeddedDataReader.GetInt(56));
		filterPanel.TabIndex = EmbeddedDataReader.GetInt(92);
		filterTextBox.BorderStyle = (BorderStyle)EmbeddedDataReader.GetInt(1);
		filterTextBox.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
		filterTextBox.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
		filterTextBox.Name = StringLookup.GetString(93278);
		filterTextBox.Size = new Size(EmbeddedDataReader.GetInt(449), EmbeddedDataReader.GetInt(22));
		filterTextBox.TabIndex = EmbeddedDataReader.GetInt(0);
		filterTextBox.TextChanged += new EventHandler(FilterTextBox_TextChanged);
		filterTextBox.KeyDown += new KeyEventHandler(FilterTextBox_KeyDown);
		filterTextBox.MouseDown += new MouseEventHandler(DragArea_MouseDown);
		okButton.Dock = (DockStyle)EmbeddedDataReader.GetInt(7);
		okButton.Location = new Point(EmbeddedDataReader.GetInt(449), EmbeddedDataReader.GetInt(0));
		okButton.Name = StringLookup.GetString(93228);
		okButton.Size = new Size(EmbeddedDataReader.GetInt(186), EmbeddedDataReader.GetInt(56));
		okButton.TabIndex = EmbeddedDataReader.GetInt(4);
		okButton.Text = StringLookup.GetString(93234);
		okButton.UseVisualStyleBackColor = EmbeddedDataReader.GetInt(1) != 0;
		okButton.Click += new EventHandler(OkButton_Click);
		dragPanel.BackColor = Color.FromArgb(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(127), EmbeddedDataReader.GetInt(128));
		dragPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(4);
		dragPanel.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(573));
		dragPanel.Margin = new Padding(EmbeddedDataReader.GetInt(4));
		dragPanel.Name = StringLookup.GetString(93237);
		dragPanel.Size = new Size(EmbeddedDataReader.GetInt(475), EmbeddedDataReader.GetInt(25));
		dragPanel.TabIndex = EmbeddedDataReader.GetInt(122);
		dragPanel.MouseDown += new MouseEventHandler(DragArea_MouseDown);
		AutoScaleDimensions = new SizeF(EmbeddedDataReader.GetFloat(7), EmbeddedDataReader.GetFloat(8));
		AutoScaleMode = (AutoScaleMode)EmbeddedDataReader.GetInt(1);
		ClientSize = new Size(EmbeddedDataReader.GetInt(583), EmbeddedDataReader.GetInt(90));
		Controls.Add(mainPanel);
		FormBorderStyle = (FormBorderStyle)EmbeddedDataReader.GetInt(0);
		KeyPreview = EmbeddedDataReader.GetInt(1) != 0;
		Name = StringLookup.GetString(93244);
		StartPosition = (FormStartPosition)EmbeddedDataReader.GetInt(0);
		Text = StringLookup.GetString(93201);
		Shown += new EventHandler(ItemPickerForm2_Shown);
		KeyUp += new KeyEventHandler(ItemPickerForm2_KeyUp);
		MouseDown += new MouseEventHandler(DragArea_MouseDown);
		mainPanel.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
		((System.ComponentModel.ISupportInitialize)(itemsGrid)).EndInit();
		filterPanel.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
		filterPanel.PerformLayout();
		ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
	}
}
