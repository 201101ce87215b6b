/*
 * A dialog that collects an Excel export request: a target folder, a start number, and either a
 * set of checked user tables or one typed command. InitializeState picks the mode from
 * showUserTables and seeds items. Export checks the input, appends the checked list entries to
 * items and closes the form with OK. Callers then read FolderPath, StartNumber, InputText and
 * GetSelectedItems. The folder comes from the shared ExcelExportSettings instance, which the
 * browse handler updates and saves.
 */
using SSMSToolsPackFeatures.ExcelExport;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class C12ExcelExportForm : Form
{
	private void InitializeState()
	{
		// The list is created here, so InitializeState must run before Export or GetSelectedItems,
		// since both use it.
		this.items = new List<C12ValueHolder>();
		if (this.showUserTables)
		{
			this.userTablesPanel.Visible = this.showUserTables;
			// Both panels share one location and size, so only one is shown; XOR with true negates
			// showUserTables.
			this.settingsFilePanel.Visible = (this.showUserTables ^ true);
			this.b();
			// Setting Checked raises SelectAll_CheckedChanged, which ticks every entry already in
			// the list.
			this.selectAllCheckBox.Checked = true;
		}
		else
		{
			string first = this.bix.t.s();
			string second = this.bix.t.u();
			// In command mode items starts with this single entry, index 0, before Export appends
			// any checked entries.
			this.items.Add(new C12ValueHolder(0, first, second));
			this.UpdateSummary();
		}
		this.folderTextBox.Text = ExcelExportSettings.GetInstance().LastUsedFolder;
	}

	private void StartNumber_Leave(object sender, EventArgs e)
	{
		TextBox textBox = (TextBox)sender;
		ulong value;
		// Text that is not a whole number from 0 to 18446744073709551615, such as "-5" or "", is
		// reset to 1000 when focus leaves the box.
		if (!ulong.TryParse(textBox.Text, out value))
		{
			textBox.Text = "1000";
		}
	}

	private void StartNumber_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
		{
			// Enter starts the same export as the export button, without leaving the box.
			this.Export();
		}
	}

	private void Export()
	{
		// The box is read-only, so its text comes only from the settings or the browse dialog.
		if (this.folderTextBox.Text == "")
		{
			MessageBox.Show(this, "You must select a folder to save the Excel files.", "Task Pack - Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		else
		{
			if (this.showUserTables)
			{
				if (this.tablesListBox.CheckedItems.Count == 0)
				{
					MessageBox.Show("Please select at least one user table.");
					return;
				}
			}
			// Checked entries are added after whatever items already holds.
			foreach (object obj in this.tablesListBox.CheckedItems)
			{
				this.items.Add(obj as C12ValueHolder);
			}
			base.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	public string InputText
	{
		get
		{
			string result;
			// In table mode the command text is ignored and an empty string is returned.
			if (this.showUserTables)
			{
				result = "";
			}
			else
			{
				result = this.inputTextBox.Text;
			}
			return result;
		}
	}

	public ulong StartNumber
	{
		get
		{
			// Convert.ToUInt64 throws on text that is not a valid ulong, for example text typed
			// and submitted with Enter before Leave resets it.
			return Convert.ToUInt64(this.startNumberTextBox.Text);
		}
	}

	public string FolderPath
	{
		get
		{
			return this.folderTextBox.Text;
		}
	}

	internal List<C12ValueHolder> GetSelectedItems()
	{
		// Returns the form's own list, so changes made by the caller affect it.
		return this.items;
	}

	private void BrowseFolder_Click(object sender, EventArgs e)
	{
		using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
		{
			folderBrowserDialog.ShowNewFolderButton = true;
			folderBrowserDialog.SelectedPath = ExcelExportSettings.GetInstance().LastUsedFolder;
			folderBrowserDialog.Description = "Please select a folder to save the exported Excel files.";
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				// The folder is stored and saved at once, even if the form is later cancelled.
				ExcelExportSettings.GetInstance().LastUsedFolder = folderBrowserDialog.SelectedPath;
				this.folderTextBox.Text = folderBrowserDialog.SelectedPath;
				this.exportButton.Enabled = true;
				ExcelExportSettings.GetInstance().Save();
			}
		}
	}

	private void SelectAll_CheckedChanged(object sender, EventArgs e)
	{
		bool @checked = ((CheckBox)sender).Checked;
		for (int i = 0; i < this.tablesListBox.Items.Count; i++)
		{
			this.tablesListBox.SetItemChecked(i, @checked);
		}
	}

	private void Export_Click(object sender, EventArgs e)
	{
		this.Export();
	}

	private void Input_TextChanged(object sender, EventArgs e)
	{
		this.UpdateSummary();
	}

	private void UpdateSummary()
	{
		// Rebuilt whenever either box changes; for example, 1000 and "SELECT 1" give a first line
		// ending in 1000, then a blank line, then SELECT 1.
		this.summaryTextBox.Text = "1. Export results to: " + this.startNumberTextBox.Text + "\r\n2. Execute the following command:\r\n\r\n" + this.inputTextBox.Text;
	}

	private void StartNumber_TextChanged(object sender, EventArgs e)
	{
		this.UpdateSummary();
	}

	private void Cancel_Click(object sender, EventArgs e)
	{
		using (C12InfoDialog infoDialog = new C12InfoDialog())
		{
			infoDialog.ShowDialog();
		}
		base.DialogResult = DialogResult.Cancel;
		this.Close();
	}

	private void Form_Shown(object sender, EventArgs e)
	{
		if (this.showUserTables)
		{
			this.tablesListBox.Focus();
		}
		else
		{
			this.inputTextBox.Focus();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.cancelButton = new Button();
		this.bottomPanel = new Panel();
		this.exportButton = new Button();
		this.topLabel = new Label();
		this.startNumberTextBox = new TextBox();
		this.selectAllCheckBox = new CheckBox();
		this.headerLabel = new Label();
		this.folderTextBox = new TextBox();
		this.tablesLabel = new Label();
		this.tablesListBox = new CheckedListBox();
		this.browseFolderButton = new Button();
		this.folderPanel = new Panel();
		this.inputTextBox = new TextBox();
		this.summaryTextBox = new TextBox();
		this.settingsLabel = new Label();
		this.userTablesPanel = new Panel();
		this.settingsFilePanel = new Panel();
		this.systemTablesLabel = new Label();
		this.folderPanel.SuspendLayout();
		this.userTablesPanel.SuspendLayout();
		this.settingsFilePanel.SuspendLayout();
		base.SuspendLayout();
		this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.cancelButton.BackColor = SystemColors.Control;
		this.cancelButton.Font = new Font("Segoe UI", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.cancelButton.ForeColor = SystemColors.ControlText;
		this.cancelButton.ImageAlign = ContentAlignment.MiddleLeft;
		this.cancelButton.Location = new Point(479, 44);
		this.cancelButton.Margin = new Padding(4);
		this.cancelButton.Name = "bxCancel";
		this.cancelButton.Size = new Size(342, 60);
		this.cancelButton.TabIndex = 24;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.UseVisualStyleBackColor = false;
		this.cancelButton.Click += new EventHandler(this.Cancel_Click);
		this.bottomPanel.BackColor = Color.FromArgb(0, 124, 125);
		this.bottomPanel.Dock = DockStyle.Bottom;
		this.bottomPanel.Location = new Point(0, 407);
		this.bottomPanel.Margin = new Padding(4);
		this.bottomPanel.Name = "panel3";
		this.bottomPanel.Size = new Size(392, 22);
		this.bottomPanel.TabIndex = 148;
		this.exportButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.exportButton.BackColor = SystemColors.Control;
		this.exportButton.Font = new Font("Segoe UI", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.exportButton.ForeColor = SystemColors.ControlText;
		this.exportButton.ImageAlign = ContentAlignment.MiddleLeft;
		this.exportButton.Location = new Point(474, 357);
		this.exportButton.Margin = new Padding(4);
		this.exportButton.Name = "bxFinish";
		this.exportButton.Size = new Size(475, 60);
		this.exportButton.TabIndex = 47;
		this.exportButton.Text = "Export to Excel";
		this.exportButton.UseVisualStyleBackColor = false;
		this.exportButton.Click += new EventHandler(this.Export_Click);
		this.topLabel.AutoSize = true;
		this.topLabel.BackColor = SystemColors.Control;
		this.topLabel.ForeColor = SystemColors.ControlText;
		this.topLabel.Location = new Point(103, 24);
		this.topLabel.Name = "labelTop";
		this.topLabel.Size = new Size(38, 28);
		this.topLabel.TabIndex = 129;
		this.topLabel.Text = "From server '...'.'...' execute scripts in 'database'";
		this.startNumberTextBox.Location = new Point(44, 44);
		this.startNumberTextBox.Margin = new Padding(8, 4, 8, 4);
		this.startNumberTextBox.Name = "tb.files";
		this.startNumberTextBox.Size = new Size(95, 19);
		this.startNumberTextBox.TabIndex = 35;
		this.startNumberTextBox.Text = "1000";
		this.startNumberTextBox.TextChanged += new EventHandler(this.StartNumber_TextChanged);
		this.startNumberTextBox.KeyUp += new KeyEventHandler(this.StartNumber_KeyUp);
		this.startNumberTextBox.Leave += new EventHandler(this.StartNumber_Leave);
		this.selectAllCheckBox.AutoSize = true;
		this.selectAllCheckBox.BackColor = Color.White;
		this.selectAllCheckBox.FlatAppearance.BorderColor = Color.Black;
		this.selectAllCheckBox.Location = new Point(4, 89);
		this.selectAllCheckBox.Margin = new Padding(8, 4, 8, 4);
		this.selectAllCheckBox.Name = "checkSelectAll";
		this.selectAllCheckBox.Size = new Size(24, 47);
		this.selectAllCheckBox.TabIndex = 77;
		this.selectAllCheckBox.UseVisualStyleBackColor = false;
		this.selectAllCheckBox.CheckedChanged += new EventHandler(this.SelectAll_CheckedChanged);
		this.headerLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.headerLabel.BackColor = Color.White;
		this.headerLabel.BorderStyle = BorderStyle.FixedSingle;
		this.headerLabel.Location = new Point(0, 73);
		this.headerLabel.Margin = new Padding(4, 0, 4, 0);
		this.headerLabel.Name = "genPanel";
		this.headerLabel.Padding = new Padding(24, 0, 0, 0);
		this.headerLabel.Size = new Size(417, 73);
		this.headerLabel.TabIndex = 27;
		this.headerLabel.Text = "Export the following points to excel:";
		this.headerLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.folderTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		this.folderTextBox.BackColor = SystemColors.Window;
		this.folderTextBox.Location = new Point(4, 4);
		this.folderTextBox.Margin = new Padding(8, 4, 8, 4);
		this.folderTextBox.Name = "tbFolder";
		this.folderTextBox.ReadOnly = true;
		this.folderTextBox.Size = new Size(547, 19);
		this.folderTextBox.TabIndex = 22;
		this.tablesLabel.AutoSize = true;
		this.tablesLabel.BackColor = SystemColors.Control;
		this.tablesLabel.ForeColor = SystemColors.ControlText;
		this.tablesLabel.Location = new Point(415, 0);
		this.tablesLabel.Name = "labelFolder";
		this.tablesLabel.Size = new Size(141, 28);
		this.tablesLabel.TabIndex = 44;
		this.tablesLabel.Text = "Select User Tables";
		this.tablesListBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
		this.tablesListBox.BorderStyle = BorderStyle.FixedSingle;
		this.tablesListBox.CheckOnClick = true;
		this.tablesListBox.FormattingEnabled = true;
		this.tablesListBox.IntegralHeight = false;
		this.tablesListBox.Location = new Point(0, 45);
		this.tablesListBox.Margin = new Padding(8, 4, 8, 4);
		this.tablesListBox.Name = "lb.tables";
		this.tablesListBox.Size = new Size(417, 548);
		this.tablesListBox.TabIndex = 32;
		this.tablesListBox.ThreeDCheckBoxes = true;
		this.browseFolderButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		this.browseFolderButton.BackgroundImageLayout = ImageLayout.None;
		this.browseFolderButton.FlatAppearance.BorderSize = 0;
		this.browseFolderButton.FlatAppearance.MouseDownBackColor = Color.White;
		this.browseFolderButton.FlatAppearance.MouseOverBackColor = Color.White;
		this.browseFolderButton.Font = new Font("Segoe UI", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.browseFolderButton.Location = new Point(522, 1);
		this.browseFolderButton.Margin = new Padding(4);
		this.browseFolderButton.Name = "btClearFolder";
		this.browseFolderButton.Size = new Size(143, 39);
		this.browseFolderButton.TabIndex = 28;
		this.browseFolderButton.Text = "Clear ...";
		this.browseFolderButton.UseVisualStyleBackColor = true;
		this.browseFolderButton.Click += new EventHandler(this.BrowseFolder_Click);
		this.folderPanel.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
		this.folderPanel.Controls.Add(this.browseFolderButton);
		this.folderPanel.Controls.Add(this.folderTextBox);
		this.folderPanel.Location = new Point(77, 439);
		this.folderPanel.Margin = new Padding(4);
		this.folderPanel.Name = "panel2";
		this.folderPanel.Size = new Size(517, 60);
		this.folderPanel.TabIndex = 146;
		this.inputTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
		this.inputTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.inputTextBox.Font = new Font("Lucida Console", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.inputTextBox.Location = new Point(0, 73);
		this.inputTextBox.Margin = new Padding(8, 4, 8, 4);
		this.inputTextBox.Multiline = true;
		this.inputTextBox.Name = "textEditData";
		this.inputTextBox.Size = new Size(417, 261);
		this.inputTextBox.TabIndex = 1;
		this.inputTextBox.TextChanged += new EventHandler(this.Input_TextChanged);
		this.summaryTextBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		this.summaryTextBox.BackColor = Color.Gainsboro;
		this.summaryTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.summaryTextBox.Font = new Font("Lucida Console", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.summaryTextBox.Location = new Point(0, 107);
		this.summaryTextBox.Margin = new Padding(8, 4, 8, 4);
		this.summaryTextBox.Multiline = true;
		this.summaryTextBox.Name = "bxEditSummary";
		this.summaryTextBox.ReadOnly = true;
		this.summaryTextBox.Size = new Size(417, 95);
		this.summaryTextBox.TabIndex = 4;
		this.settingsLabel.AutoSize = true;
		this.settingsLabel.BackColor = SystemColors.Control;
		this.settingsLabel.ForeColor = SystemColors.ControlText;
		this.settingsLabel.Location = new Point(415, 0);
		this.settingsLabel.Name = "labelEditData";
		this.settingsLabel.Size = new Size(210, 28);
		this.settingsLabel.TabIndex = 1;
		this.settingsLabel.Text = "Controled by settings file";
		this.userTablesPanel.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
		this.userTablesPanel.Controls.Add(this.selectAllCheckBox);
		this.userTablesPanel.Controls.Add(this.headerLabel);
		this.userTablesPanel.Controls.Add(this.tablesLabel);
		this.userTablesPanel.Controls.Add(this.tablesListBox);
		this.userTablesPanel.Location = new Point(44, 130);
		this.userTablesPanel.Margin = new Padding(4);
		this.userTablesPanel.Name = "userTablesListPanel";
		this.userTablesPanel.Size = new Size(417, 346);
		this.userTablesPanel.TabIndex = 139;
		this.settingsFilePanel.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
		this.settingsFilePanel.Controls.Add(this.inputTextBox);
		this.settingsFilePanel.Controls.Add(this.summaryTextBox);
		this.settingsFilePanel.Controls.Add(this.settingsLabel);
		this.settingsFilePanel.Location = new Point(44, 130);
		this.settingsFilePanel.Margin = new Padding(4);
		this.settingsFilePanel.Name = "panelSettingsFileOutput";
		this.settingsFilePanel.Size = new Size(417, 346);
		this.settingsFilePanel.TabIndex = 144;
		this.systemTablesLabel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
		this.systemTablesLabel.AutoSize = true;
		this.systemTablesLabel.BackColor = SystemColors.Control;
		this.systemTablesLabel.ForeColor = SystemColors.ControlText;
		this.systemTablesLabel.Location = new Point(49, 394);
		this.systemTablesLabel.Name = "label2";
		this.systemTablesLabel.Size = new Size(178, 28);
		this.systemTablesLabel.TabIndex = 156;
		this.systemTablesLabel.Text = "Include system tables";
		base.AutoScaleDimensions = new SizeF(7f, 17f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(392, 516);
		base.Controls.Add(this.systemTablesLabel);
		base.Controls.Add(this.cancelButton);
		base.Controls.Add(this.bottomPanel);
		base.Controls.Add(this.exportButton);
		base.Controls.Add(this.topLabel);
		base.Controls.Add(this.startNumberTextBox);
		base.Controls.Add(this.folderPanel);
		base.Controls.Add(this.userTablesPanel);
		base.Controls.Add(this.settingsFilePanel);
		base.MinimumSize = new Size(481, 481);
		base.Name = "winDocumentProperties";
		this.ShowIcon = false;
		base.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Export to Excel";
		base.Shown += new EventHandler(this.Form_Shown);
		this.folderPanel.ResumeLayout(false);
		this.folderPanel.PerformLayout();
		this.userTablesPanel.ResumeLayout(false);
		this.userTablesPanel.PerformLayout();
		this.settingsFilePanel.ResumeLayout(false);
		this.settingsFilePanel.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	/// <summary>
	/// True shows the checked table list; false shows the command box and summary.
	/// </summary>
	private bool showUserTables;

	private List<C12ValueHolder> items;

	private IContainer components;

	private Button cancelButton;

	private Panel bottomPanel;

	private Button exportButton;

	private Label topLabel;

	private TextBox startNumberTextBox;

	private CheckBox selectAllCheckBox;

	private Label headerLabel;

	private TextBox folderTextBox;

	private Label tablesLabel;

	private CheckedListBox tablesListBox;

	private Button browseFolderButton;

	private Panel folderPanel;

	private TextBox inputTextBox;

	private TextBox summaryTextBox;

	private Label settingsLabel;

	private Panel userTablesPanel;

	private Panel settingsFilePanel;

	private Label systemTablesLabel;
}
