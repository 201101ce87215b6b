/*
 * Collects export choices in a dialog with two modes, chosen by multipleServers: a checklist of
 * servers, or a single server with a text box and a live preview. LoadOptions shows one panel and
 * seeds the statements list, either by filling the checklist with every entry checked or by adding
 * one StatementState for the current connection. Accept checks the folder and, in multi-server
 * mode, that a server is checked, then appends the checked items to statements and closes with OK.
 * Callers then read Content, Count, FolderPath and GetSelectedItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.ExcelExport;

public partial class SelmeTroExportForm : Form
{
	private bool multipleServers;

	/// <summary>
	/// Filled by LoadOptions and extended by Accept; GetSelectedItems hands out this same list
	/// object.
	/// </summary>
	private List<StatementState> statements;

	private IContainer components;

	private Button buttonOK;

	private Panel panelBottomBar;

	private Button buttonCancel;

	private Label labelServer;

	private TextBox textBoxStep;

	private CheckBox checkBoxAllServers;

	private Label labelAll;

	private TextBox textBoxFolder;

	private Label labelServersCount;

	private CheckedListBox checkListBoxServers;

	private Button buttonFolder;

	private Panel panelBrowsingResults;

	private TextBox textBoxEscapedResults;

	private TextBox textBoxBrowsedResults;

	private Label labelBrowsedResults;

	private Panel panelEscapingResults;

	private Panel panelServers;

	private Label labelExcelSheetName;

	private void LoadOptions()
	{
		// Recreated on each load so entries from an earlier load do not carry over.
		statements = new List<StatementState>();
		panelServers.Visible = !multipleServers;
		panelEscapingResults.Visible = multipleServers;
		if (multipleServers)
		{
			LoadServers();
			// When this changes the value, it raises checkBoxAllServers_CheckedChanged, which
			// checks every loaded server.
			checkBoxAllServers.Checked = true;
		}
		else
		{
			string serverName = queryContext.Connection.GetServerName();
			string databaseName = queryContext.Connection.GetDatabaseName();
			statements.Add(new StatementState(0, serverName, databaseName));
			UpdatePreview();
		}
		textBoxFolder.Text = ExcelExportSettings.Instance().LastUsedFolder;
	}

	private void textBoxStep_Leave(object sender, EventArgs e)
	{
		TextBox textBox = sender as TextBox;
		// Any text that is not a whole number in ulong range, such as "-3" or "abc", becomes "0",
		// so Count's conversion does not meet it once focus has left the box.
		if (!ulong.TryParse(textBox.Text, out _))
		{
			textBox.Text = Convert.ToString(0);
		}
	}

	private void textBoxStep_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
		{
			// Runs the same check as leaving the box before accepting, so pressing Enter after
			// typing "x" submits a step of 0.
			textBoxStep_Leave(sender, e);
			Accept();
		}
	}

	private void Accept()
	{
		if (textBoxFolder.Text == string.Empty)
		{
			MessageBox.Show(this, ">_ The directory provided is empty", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		if (multipleServers)
		{
			if (checkListBoxServers.CheckedItems.Count == 0)
			{
				MessageBox.Show("No Sql Server(s) checked");
				return;
			}
		}
		// In multi-server mode statements starts empty, so the checked items become the whole
		// selection.
		foreach (object checkedItem in checkListBoxServers.CheckedItems)
		{
			statements.Add(checkedItem as StatementState);
		}
		DialogResult = DialogResult.OK;
		Close();
	}

	public string Content
	{
		get
		{
			string result;
			// Only the single-server mode has a text box to read; in multi-server mode callers get
			// an empty string.
			if (multipleServers)
			{
				result = string.Empty;
			}
			else
			{
				result = textBoxEscapedResults.Text;
			}
			return result;
		}
	}

	/// <summary>
	/// Throws if the text is not a valid ulong, which textBoxStep_Leave rules out after focus
	/// leaves the box.
	/// </summary>
	public ulong Count => Convert.ToUInt64(textBoxStep.Text);

	public string FolderPath => textBoxFolder.Text;

	internal List<StatementState> GetSelectedItems()
	{
		return statements;
	}

	private void buttonFolder_Click(object sender, EventArgs e)
	{
		FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
		try
		{
			folderBrowserDialog.SelectedPath = ExcelExportSettings.Instance().LastUsedFolder;
			folderBrowserDialog.Description = "Please Select a Folder";
			folderBrowserDialog.ShowNewFolderButton = true;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				// Saved as LastUsedFolder, so LoadOptions and the next browse start in this
				// folder.
				ExcelExportSettings.Instance().LastUsedFolder = folderBrowserDialog.SelectedPath;
				ExcelExportSettings.Instance().Save();
				textBoxFolder.Text = folderBrowserDialog.SelectedPath;
				buttonCancel.Enabled = true;
			}
		}
		finally
		{
			if (folderBrowserDialog != null)
			{
				((IDisposable)folderBrowserDialog).Dispose();
			}
		}
	}

	private void checkBoxAllServers_CheckedChanged(object sender, EventArgs e)
	{
		bool isChecked = (sender as CheckBox).Checked;
		int num = 0;
		while (num < checkListBoxServers.Items.Count)
		{
			checkListBoxServers.SetItemChecked(num, isChecked);
			num++;
		}
	}

	private void buttonCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
		Close();
	}

	private void textBoxEscapedResults_TextChanged(object sender, EventArgs e)
	{
		UpdatePreview();
	}

	private void UpdatePreview()
	{
		// For example, step "15" and text "abc" show "Step: 15, Text: abc".
		textBoxBrowsedResults.Text = string.Concat("Step: ", textBoxStep.Text, ", Text: ", textBoxEscapedResults.Text);
	}

	private void textBoxStep_TextChanged(object sender, EventArgs e)
	{
		UpdatePreview();
	}

	private void buttonOK_Click(object sender, EventArgs e)
	{
		// The options dialog is shown modally and its result is ignored; Accept runs only after it
		// closes.
		using (ExcelExportOptionsDialog infoDialog = new ExcelExportOptionsDialog())
		{
			infoDialog.ShowDialog();
		}
		Accept();
	}

	private void ExportForm_Shown(object sender, EventArgs e)
	{
		// Focuses whichever input is visible in the current mode.
		if (multipleServers)
		{
			checkListBoxServers.Focus();
		}
		else
		{
			textBoxEscapedResults.Focus();
		}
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
	/// The server panel and the text panel share the same location and size; LoadOptions makes only
	/// one of them visible.
	/// </summary>
	private void InitializeComponent()
	{
		buttonOK = new Button();
		panelBottomBar = new Panel();
		buttonCancel = new Button();
		labelServer = new Label();
		textBoxStep = new TextBox();
		checkBoxAllServers = new CheckBox();
		labelAll = new Label();
		textBoxFolder = new TextBox();
		labelServersCount = new Label();
		checkListBoxServers = new CheckedListBox();
		buttonFolder = new Button();
		panelBrowsingResults = new Panel();
		textBoxEscapedResults = new TextBox();
		textBoxBrowsedResults = new TextBox();
		labelBrowsedResults = new Label();
		panelEscapingResults = new Panel();
		panelServers = new Panel();
		labelExcelSheetName = new Label();
		panelBrowsingResults.SuspendLayout();
		panelEscapingResults.SuspendLayout();
		panelServers.SuspendLayout();
		SuspendLayout();
		buttonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		buttonOK.BackColor = SystemColors.Control;
		buttonOK.Font = new Font("Sans Serif Collection", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
		buttonOK.ForeColor = SystemColors.ControlText;
		buttonOK.ImageAlign = ContentAlignment.MiddleLeft;
		buttonOK.Location = new Point(488, 47);
		buttonOK.Margin = new Padding(2);
		buttonOK.Name = "buttonOK";
		buttonOK.Size = new Size(344, 63);
		buttonOK.TabIndex = 27;
		buttonOK.Text = "OK (Start Exporting Now)";
		buttonOK.UseVisualStyleBackColor = false;
		buttonOK.Click += new EventHandler(buttonOK_Click);
		panelBottomBar.BackColor = Color.FromArgb(0, 127, 128);
		panelBottomBar.Dock = DockStyle.Bottom;
		panelBottomBar.Location = new Point(0, 616);
		panelBottomBar.Margin = new Padding(2);
		panelBottomBar.Name = "panelBottomBar";
		panelBottomBar.Size = new Size(487, 25);
		panelBottomBar.TabIndex = 151;
		buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		buttonCancel.BackColor = SystemColors.Control;
		buttonCancel.Font = new Font("Sans Serif Collection", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
		buttonCancel.ForeColor = SystemColors.ControlText;
		buttonCancel.ImageAlign = ContentAlignment.MiddleLeft;
		buttonCancel.Location = new Point(482, 421);
		buttonCancel.Margin = new Padding(2);
		buttonCancel.Name = "buttonCancel";
		buttonCancel.Size = new Size(483, 63);
		buttonCancel.TabIndex = 50;
		buttonCancel.Text = "Cancel";
		buttonCancel.UseVisualStyleBackColor = false;
		buttonCancel.Click += new EventHandler(buttonCancel_Click);
		labelServer.AutoSize = true;
		labelServer.BackColor = SystemColors.Control;
		labelServer.ForeColor = SystemColors.ControlText;
		labelServer.Location = new Point(106, 27);
		labelServer.Name = "labelServer";
		labelServer.Size = new Size(41, 13);
		labelServer.TabIndex = 132;
		labelServer.Text = "Server";
		textBoxStep.Location = new Point(47, 47);
		textBoxStep.Margin = new Padding(3, 2, 3, 2);
		textBoxStep.Name = "textBoxStep";
		textBoxStep.Size = new Size(98, 22);
		textBoxStep.TabIndex = 38;
		textBoxStep.Text = "15";
		textBoxStep.TextChanged += new EventHandler(textBoxStep_TextChanged);
		textBoxStep.KeyUp += new KeyEventHandler(textBoxStep_KeyUp);
		textBoxStep.Leave += new EventHandler(textBoxStep_Leave);
		checkBoxAllServers.AutoSize = true;
		checkBoxAllServers.BackColor = Color.White;
		checkBoxAllServers.FlatAppearance.BorderColor = Color.Black;
		checkBoxAllServers.Location = new Point(2, 92);
		checkBoxAllServers.Margin = new Padding(3, 2, 3, 2);
		checkBoxAllServers.Name = "checkBoxAllServers";
		checkBoxAllServers.Size = new Size(27, 50);
		checkBoxAllServers.TabIndex = 80;
		checkBoxAllServers.UseVisualStyleBackColor = false;
		checkBoxAllServers.CheckedChanged += new EventHandler(checkBoxAllServers_CheckedChanged);
		labelAll.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		labelAll.BackColor = Color.White;
		labelAll.BorderStyle = BorderStyle.FixedSingle;
		labelAll.Location = new Point(0, 76);
		labelAll.Margin = new Padding(2, 0, 2, 0);
		labelAll.Name = "labelAll";
		labelAll.Padding = new Padding(27, 0, 0, 0);
		labelAll.Size = new Size(416, 76);
		labelAll.TabIndex = 16;
		labelAll.Text = "(Select/De-Select)";
		labelAll.TextAlign = ContentAlignment.MiddleLeft;
		textBoxFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		textBoxFolder.BackColor = SystemColors.Window;
		textBoxFolder.Location = new Point(2, 2);
		textBoxFolder.Margin = new Padding(3, 2, 3, 2);
		textBoxFolder.Name = "textBoxFolder";
		textBoxFolder.ReadOnly = true;
		textBoxFolder.Size = new Size(554, 22);
		textBoxFolder.TabIndex = 25;
		labelServersCount.AutoSize = true;
		labelServersCount.BackColor = SystemColors.Control;
		labelServersCount.ForeColor = SystemColors.ControlText;
		labelServersCount.Location = new Point(414, 0);
		labelServersCount.Name = "labelServersCount";
		labelServersCount.Size = new Size(144, 13);
		labelServersCount.TabIndex = 47;
		labelServersCount.Text = "0 Server(s)";
		checkListBoxServers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		checkListBoxServers.BorderStyle = BorderStyle.FixedSingle;
		checkListBoxServers.CheckOnClick = true;
		checkListBoxServers.FormattingEnabled = true;
		checkListBoxServers.IntegralHeight = false;
		checkListBoxServers.Location = new Point(0, 48);
		checkListBoxServers.Margin = new Padding(3, 2, 3, 2);
		checkListBoxServers.Name = "checkListBoxServers";
		checkListBoxServers.Size = new Size(416, 531);
		checkListBoxServers.TabIndex = 35;
		checkListBoxServers.ThreeDCheckBoxes = true;
		buttonFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		buttonFolder.BackgroundImageLayout = ImageLayout.None;
		buttonFolder.FlatAppearance.BorderSize = 0;
		buttonFolder.FlatAppearance.MouseDownBackColor = Color.White;
		buttonFolder.FlatAppearance.MouseOverBackColor = Color.White;
		buttonFolder.Font = new Font("Sans Serif Collection", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
		buttonFolder.Location = new Point(555, 1);
		buttonFolder.Margin = new Padding(2);
		buttonFolder.Name = "buttonFolder";
		buttonFolder.Size = new Size(146, 42);
		buttonFolder.TabIndex = 13;
		buttonFolder.Text = "Folder";
		buttonFolder.UseVisualStyleBackColor = true;
		buttonFolder.Click += new EventHandler(buttonFolder_Click);
		panelBrowsingResults.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		panelBrowsingResults.Controls.Add(buttonFolder);
		panelBrowsingResults.Controls.Add(textBoxFolder);
		panelBrowsingResults.Location = new Point(80, 449);
		panelBrowsingResults.Margin = new Padding(2);
		panelBrowsingResults.Name = "panelBrowsingResults";
		panelBrowsingResults.Size = new Size(522, 63);
		panelBrowsingResults.TabIndex = 149;
		textBoxEscapedResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		textBoxEscapedResults.BorderStyle = BorderStyle.FixedSingle;
		textBoxEscapedResults.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
		textBoxEscapedResults.Location = new Point(0, 76);
		textBoxEscapedResults.Margin = new Padding(3, 2, 3, 2);
		textBoxEscapedResults.Multiline = true;
		textBoxEscapedResults.Name = "textBoxEscapedResults";
		textBoxEscapedResults.Size = new Size(416, 263);
		textBoxEscapedResults.TabIndex = 1;
		textBoxEscapedResults.TextChanged += new EventHandler(textBoxEscapedResults_TextChanged);
		textBoxBrowsedResults.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		textBoxBrowsedResults.BackColor = Color.Gainsboro;
		textBoxBrowsedResults.BorderStyle = BorderStyle.FixedSingle;
		textBoxBrowsedResults.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
		textBoxBrowsedResults.Location = new Point(0, 110);
		textBoxBrowsedResults.Margin = new Padding(3, 2, 3, 2);
		textBoxBrowsedResults.Multiline = true;
		textBoxBrowsedResults.Name = "textBoxBrowsedResults";
		textBoxBrowsedResults.ReadOnly = true;
		textBoxBrowsedResults.Size = new Size(416, 98);
		textBoxBrowsedResults.TabIndex = 2;
		labelBrowsedResults.AutoSize = true;
		labelBrowsedResults.BackColor = SystemColors.Control;
		labelBrowsedResults.ForeColor = SystemColors.ControlText;
		labelBrowsedResults.Location = new Point(414, 0);
		labelBrowsedResults.Name = "labelBrowsedResults";
		labelBrowsedResults.Size = new Size(214, 13);
		labelBrowsedResults.TabIndex = 1;
		labelBrowsedResults.Text = "Escaped Strings";
		panelEscapingResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		panelEscapingResults.Controls.Add(checkBoxAllServers);
		panelEscapingResults.Controls.Add(labelAll);
		panelEscapingResults.Controls.Add(labelServersCount);
		panelEscapingResults.Controls.Add(checkListBoxServers);
		panelEscapingResults.Location = new Point(47, 133);
		panelEscapingResults.Margin = new Padding(2);
		panelEscapingResults.Name = "panelEscapingResults";
		panelEscapingResults.Size = new Size(416, 348);
		panelEscapingResults.TabIndex = 142;
		panelServers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		panelServers.Controls.Add(textBoxEscapedResults);
		panelServers.Controls.Add(textBoxBrowsedResults);
		panelServers.Controls.Add(labelBrowsedResults);
		panelServers.Location = new Point(47, 133);
		panelServers.Margin = new Padding(2);
		panelServers.Name = "panelServers";
		panelServers.Size = new Size(416, 348);
		panelServers.TabIndex = 147;
		labelExcelSheetName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		labelExcelSheetName.AutoSize = true;
		labelExcelSheetName.BackColor = SystemColors.Control;
		labelExcelSheetName.ForeColor = SystemColors.ControlText;
		labelExcelSheetName.Location = new Point(52, 393);
		labelExcelSheetName.Name = "labelExcelSheetName";
		labelExcelSheetName.Size = new Size(180, 13);
		labelExcelSheetName.TabIndex = 159;
		labelExcelSheetName.Text = "Excel Sheet Name";
		AutoScaleDimensions = new SizeF(8f, 15f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(487, 641);
		Controls.Add(labelExcelSheetName);
		Controls.Add(buttonOK);
		Controls.Add(panelBottomBar);
		Controls.Add(buttonCancel);
		Controls.Add(labelServer);
		Controls.Add(textBoxStep);
		Controls.Add(panelBrowsingResults);
		Controls.Add(panelEscapingResults);
		Controls.Add(panelServers);
		MinimumSize = new Size(490, 490);
		Name = "OptionsForm";
		ShowIcon = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Cancel";
		Shown += new EventHandler(ExportForm_Shown);
		panelBrowsingResults.ResumeLayout(performLayout: false);
		panelBrowsingResults.PerformLayout();
		panelEscapingResults.ResumeLayout(performLayout: false);
		panelEscapingResults.PerformLayout();
		panelServers.ResumeLayout(performLayout: false);
		panelServers.PerformLayout();
		ResumeLayout(performLayout: false);
		PerformLayout();
	}
}
