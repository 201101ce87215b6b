/*
 * A WinForms dialog that gathers export choices: a set of targets, a row limit and an output
 * folder. InitializeSelection picks one of two modes from useTargetList. In list mode, a checked
 * list of targets is shown. Otherwise a single TargetInfo is seeded and free text is typed with a
 * live preview. ConfirmSelection is reached from the export button or Enter in the limit box. It
 * checks the inputs, appends the checked items and closes with OK, after which callers read
 * InputText, Limit, FolderPath and GetSelectedItems.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public partial class ExcelExportForm : Form
{
    /// <summary>
    /// Chooses list mode or single-target input mode. It is read by InitializeSelection,
    /// ConfirmSelection, InputText and the Shown handler.
    /// </summary>
    private bool useTargetList;
    /// <summary>
    /// Created by InitializeSelection and extended by ConfirmSelection. GetSelectedItems returns
    /// this same list.
    /// </summary>
    private List<TargetInfo> selectedItems;
    private System.ComponentModel.IContainer components;
    private Button linkButton;
    private Panel bottomPanel;
    private Button exportButton;
    private Label limitLabel;
    private TextBox limitTextBox;
    private CheckBox selectAllCheckBox;
    private Label selectAllLabel;
    private TextBox folderTextBox;
    private Label targetsLabel;
    private CheckedListBox targetsListBox;
    private Button browseButton;
    private Panel folderPanel;
    private TextBox inputTextBox;
    private TextBox previewTextBox;
    private Label inputLabel;
    private Panel listPanel;
    private Panel inputPanel;
    private Label hintLabel;

    private void InitializeSelection()
    {
        selectedItems = new List<TargetInfo>();
        if (useTargetList)
        {
            // Both panels are laid out at the same location and size, so hiding inputPanel lets
            // listPanel appear in its place.
            this.inputPanel.Visible = !useTargetList;
            this.listPanel.Visible = useTargetList;
            this.b();
            // Setting Checked raises CheckedChanged, whose handler checks every item in
            // targetsListBox.
            selectAllCheckBox.Checked = true;
        }
        else
        {
            string text = biw.u.s();
            string value = biw.u.u();
            selectedItems.Add(new TargetInfo(TableAccessor.IntAt(0), text, value));
            this.UpdatePreview();
        }
        folderTextBox.Text = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().LastUsedFolder;
    }

    /// <summary>
    /// Text that ulong.TryParse rejects, such as "-5" or "abc", is replaced with a fixed default
    /// string.
    /// </summary>
    private void LimitTextBox_Leave(object sender, EventArgs e)
    {
        TextBox textBox = sender as TextBox;
        ulong limit;
        if (!ulong.TryParse(textBox.Text, out limit))
            textBox.Text = StringTable.fh(96762);
    }

    private void LimitTextBox_KeyUp(object sender, KeyEventArgs e)
    {
        // Enter first runs the limit check, then confirms as the export button would.
        if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
        {
            this.LimitTextBox_Leave(sender, e);
            this.ConfirmSelection();
        }
    }

    private void ConfirmSelection()
    {
        // With no folder chosen, a message is shown and the dialog stays open.
        if (folderTextBox.Text == "")
        {
            MessageBox.Show(this, StringTable.fh(96764), StringTable.fh(96543), MessageBoxButtons.OK, (MessageBoxIcon)TableAccessor.IntAt(27));
            return;
        }
        if (useTargetList && targetsListBox.CheckedItems.Count == 0)
        {
            MessageBox.Show(StringTable.fh(96549));
            return;
        }
        // Checked items are added after any already in selectedItems, so a seeded single target
        // stays first.
        foreach (object item in targetsListBox.CheckedItems)
        {
            selectedItems.Add(item as TargetInfo);
        }
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    public string InputText
    {
        get
        {
            // In list mode the typed text is not used, so an empty string is returned.
            if (useTargetList)
                return "";
            else
                return this.inputTextBox.Text;
        }
    }

    public ulong Limit
    {
        // The text is converted on every read, not stored as a number.
        get { return Convert.ToUInt64(limitTextBox.Text); }
    }

    public string FolderPath
    {
        get { return folderTextBox.Text; }
    }

    internal List<TargetInfo> GetSelectedItems()
    {
        return selectedItems;
    }

    private void BrowseButton_Click(object sender, EventArgs e)
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            // Browsing starts at the saved folder. On OK the choice is saved at once, before the
            // export is confirmed.
            dialog.SelectedPath = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().LastUsedFolder;
            dialog.ShowNewFolderButton = true;
            dialog.Description = StringTable.fh(96574);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().LastUsedFolder = dialog.SelectedPath;
                SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().Save();
                folderTextBox.Text = dialog.SelectedPath;
                exportButton.Enabled = true;
            }
        }
    }

    private void SelectAllCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // Applies the checkbox state to every item, checking all or clearing all.
        bool isChecked = (sender as CheckBox).Checked;
        for (int index = 0; index < targetsListBox.Items.Count; index++)
        {
            targetsListBox.SetItemChecked(index, isChecked);
        }
    }

    private void ExportButton_Click(object sender, EventArgs e)
    {
        this.ConfirmSelection();
    }

    private void InputTextBox_TextChanged(object sender, EventArgs e)
    {
        this.UpdatePreview();
    }

    private void UpdatePreview()
    {
        // The preview is rebuilt from the limit and input text whenever either box changes.
        this.previewTextBox.Text = StringTable.fh(96612) + limitTextBox.Text + StringTable.fh(96386) + this.inputTextBox.Text;
    }

    private void LimitTextBox_TextChanged(object sender, EventArgs e)
    {
        this.UpdatePreview();
    }

    private void LinkButton_Click(object sender, EventArgs e)
    {
        using (LinkPanel linkPanel = new LinkPanel())
        {
            linkPanel.ShowDialog();
        }
    }

    private void ExcelExportForm_Shown(object sender, EventArgs e)
    {
        // Focus goes to the control that the active mode shows.
        if (useTargetList)
            targetsListBox.Focus();
        else
            this.inputTextBox.Focus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended while the panels are filled, then resumed at the end. listPanel and
    /// inputPanel share one location and size.
    /// </summary>
    private void InitializeComponent()
    {
        this.linkButton = new Button();
        this.bottomPanel = new Panel();
        this.exportButton = new Button();
        this.limitLabel = new Label();
        this.limitTextBox = new TextBox();
        this.selectAllCheckBox = new CheckBox();
        this.selectAllLabel = new Label();
        this.folderTextBox = new TextBox();
        this.targetsLabel = new Label();
        this.targetsListBox = new CheckedListBox();
        this.browseButton = new Button();
        this.folderPanel = new Panel();
        this.inputTextBox = new TextBox();
        this.previewTextBox = new TextBox();
        this.inputLabel = new Label();
        this.listPanel = new Panel();
        this.inputPanel = new Panel();
        this.hintLabel = new Label();
        this.folderPanel.SuspendLayout();
        this.listPanel.SuspendLayout();
        this.inputPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // linkButton
        // 
        this.linkButton.Anchor = (AnchorStyles)TableAccessor.IntAt(49);
        this.linkButton.BackColor = SystemColors.Control;
        this.linkButton.Font = new Font(StringTable.fh(96429), TableAccessor.SingleAt(6), FontStyle.Regular, (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        this.linkButton.ForeColor = SystemColors.ControlText;
        this.linkButton.ImageAlign = (ContentAlignment)TableAccessor.IntAt(27);
        this.linkButton.Location = new Point(TableAccessor.IntAt(479), TableAccessor.IntAt(44));
        this.linkButton.Margin = new Padding(TableAccessor.IntAt(4));
        this.linkButton.Name = StringTable.fh(96448);
        this.linkButton.Size = new Size(TableAccessor.IntAt(342), TableAccessor.IntAt(60));
        this.linkButton.TabIndex = TableAccessor.IntAt(24);
        this.linkButton.Text = StringTable.fh(96461);
        this.linkButton.UseVisualStyleBackColor = false;
        this.linkButton.Click += new EventHandler(this.LinkButton_Click);
        // 
        // bottomPanel
        // 
        this.bottomPanel.BackColor = Color.FromArgb(0, TableAccessor.IntAt(124), TableAccessor.IntAt(125));
        this.bottomPanel.Dock = (DockStyle)TableAccessor.IntAt(4);
        this.bottomPanel.Location = new Point(0, TableAccessor.IntAt(407));
        this.bottomPanel.Margin = new Padding(TableAccessor.IntAt(4));
        this.bottomPanel.Name = StringTable.fh(96469);
        this.bottomPanel.Size = new Size(TableAccessor.IntAt(392), TableAccessor.IntAt(22));
        this.bottomPanel.TabIndex = TableAccessor.IntAt(148);
        // 
        // exportButton
        // 
        this.exportButton.Anchor = (AnchorStyles)TableAccessor.IntAt(32);
        this.exportButton.BackColor = SystemColors.Control;
        this.exportButton.Font = new Font(StringTable.fh(96429), TableAccessor.SingleAt(6), FontStyle.Regular, (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        this.exportButton.ForeColor = SystemColors.ControlText;
        this.exportButton.ImageAlign = (ContentAlignment)TableAccessor.IntAt(27);
        this.exportButton.Location = new Point(TableAccessor.IntAt(474), TableAccessor.IntAt(357));
        this.exportButton.Margin = new Padding(TableAccessor.IntAt(4));
        this.exportButton.Name = StringTable.fh(96474);
        this.exportButton.Size = new Size(TableAccessor.IntAt(475), TableAccessor.IntAt(60));
        this.exportButton.TabIndex = TableAccessor.IntAt(47);
        this.exportButton.Text = StringTable.fh(96480);
        this.exportButton.UseVisualStyleBackColor = false;
        this.exportButton.Click += new EventHandler(this.ExportButton_Click);
        // 
        // limitLabel
        // 
        this.limitLabel.AutoSize = true;
        this.limitLabel.BackColor = SystemColors.Control;
        this.limitLabel.ForeColor = SystemColors.ControlText;
        this.limitLabel.Location = new Point(TableAccessor.IntAt(103), TableAccessor.IntAt(24));
        this.limitLabel.Name = StringTable.fh(96496);
        this.limitLabel.Size = new Size(TableAccessor.IntAt(38), TableAccessor.IntAt(28));
        this.limitLabel.TabIndex = TableAccessor.IntAt(129);
        this.limitLabel.Text = StringTable.fh(96505);
        // 
        // limitTextBox
        // 
        this.limitTextBox.Location = new Point(TableAccessor.IntAt(44), TableAccessor.IntAt(44));
        this.limitTextBox.Margin = new Padding(TableAccessor.IntAt(8), TableAccessor.IntAt(4), TableAccessor.IntAt(8), TableAccessor.IntAt(4));
        this.limitTextBox.Name = StringTable.fh(96282);
        this.limitTextBox.Size = new Size(TableAccessor.IntAt(95), TableAccessor.IntAt(19));
        this.limitTextBox.TabIndex = TableAccessor.IntAt(35);
        this.limitTextBox.Text = StringTable.fh(96294);
        this.limitTextBox.TextChanged += new EventHandler(this.LimitTextBox_TextChanged);
        this.limitTextBox.KeyUp += new KeyEventHandler(this.LimitTextBox_KeyUp);
        this.limitTextBox.Leave += new EventHandler(this.LimitTextBox_Leave);
        // 
        // selectAllCheckBox
        // 
        this.selectAllCheckBox.AutoSize = true;
        this.selectAllCheckBox.BackColor = Color.White;
        this.selectAllCheckBox.FlatAppearance.BorderColor = Color.Black;
        this.selectAllCheckBox.Location = new Point(TableAccessor.IntAt(4), TableAccessor.IntAt(89));
        this.selectAllCheckBox.Margin = new Padding(TableAccessor.IntAt(8), TableAccessor.IntAt(4), TableAccessor.IntAt(8), TableAccessor.IntAt(4));
        this.selectAllCheckBox.Name = StringTable.fh(96296);
        this.selectAllCheckBox.Size = new Size(TableAccessor.IntAt(24), TableAccessor.IntAt(47));
        this.selectAllCheckBox.TabIndex = TableAccessor.IntAt(77);
        this.selectAllCheckBox.UseVisualStyleBackColor = false;
        this.selectAllCheckBox.CheckedChanged += new EventHandler(this.SelectAllCheckBox_CheckedChanged);
        // 
        // selectAllLabel
        // 
        this.selectAllLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.selectAllLabel.BackColor = Color.White;
        this.selectAllLabel.BorderStyle = BorderStyle.FixedSingle;
        this.selectAllLabel.Location = new Point(0, TableAccessor.IntAt(73));
        this.selectAllLabel.Margin = new Padding(TableAccessor.IntAt(4), 0, TableAccessor.IntAt(4), 0);
        this.selectAllLabel.Name = StringTable.fh(96311);
        this.selectAllLabel.Padding = new Padding(TableAccessor.IntAt(24), 0, 0, 0);
        this.selectAllLabel.Size = new Size(TableAccessor.IntAt(417), TableAccessor.IntAt(73));
        this.selectAllLabel.TabIndex = TableAccessor.IntAt(27);
        this.selectAllLabel.Text = StringTable.fh(96316);
        this.selectAllLabel.TextAlign = (ContentAlignment)TableAccessor.IntAt(27);
        // 
        // folderTextBox
        // 
        this.folderTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        this.folderTextBox.BackColor = SystemColors.Window;
        this.folderTextBox.Location = new Point(TableAccessor.IntAt(4), TableAccessor.IntAt(4));
        this.folderTextBox.Margin = new Padding(TableAccessor.IntAt(8), TableAccessor.IntAt(4), TableAccessor.IntAt(8), TableAccessor.IntAt(4));
        this.folderTextBox.Name = StringTable.fh(96329);
        this.folderTextBox.ReadOnly = true;
        this.folderTextBox.Size = new Size(TableAccessor.IntAt(547), TableAccessor.IntAt(19));
        this.folderTextBox.TabIndex = TableAccessor.IntAt(22);
        // 
        // targetsLabel
        // 
        this.targetsLabel.AutoSize = true;
        this.targetsLabel.BackColor = SystemColors.Control;
        this.targetsLabel.ForeColor = SystemColors.ControlText;
        this.targetsLabel.Location = new Point(TableAccessor.IntAt(415), 0);
        this.targetsLabel.Name = StringTable.fh(96349);
        this.targetsLabel.Size = new Size(TableAccessor.IntAt(141), TableAccessor.IntAt(28));
        this.targetsLabel.TabIndex = TableAccessor.IntAt(44);
        this.targetsLabel.Text = StringTable.fh(96354);
        // 
        // targetsListBox
        // 
        this.targetsListBox.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
        this.targetsListBox.BorderStyle = BorderStyle.FixedSingle;
        this.targetsListBox.CheckOnClick = true;
        this.targetsListBox.FormattingEnabled = true;
        this.targetsListBox.IntegralHeight = false;
        this.targetsListBox.Location = new Point(0, TableAccessor.IntAt(45));
        this.targetsListBox.Margin = new Padding(TableAccessor.IntAt(8), TableAccessor.IntAt(4), TableAccessor.IntAt(8), TableAccessor.IntAt(4));
        this.targetsListBox.Name = StringTable.fh(97156);
        this.targetsListBox.Size = new Size(TableAccessor.IntAt(417), TableAccessor.IntAt(548));
        this.targetsListBox.TabIndex = TableAccessor.IntAt(32);
        this.targetsListBox.ThreeDCheckBoxes = true;
        // 
        // browseButton
        // 
        this.browseButton.Anchor = (AnchorStyles)TableAccessor.IntAt(49);
        this.browseButton.BackgroundImageLayout = ImageLayout.None;
        this.browseButton.FlatAppearance.BorderSize = 0;
        this.browseButton.FlatAppearance.MouseDownBackColor = Color.White;
        this.browseButton.FlatAppearance.MouseOverBackColor = Color.White;
        this.browseButton.Font = new Font(StringTable.fh(96429), TableAccessor.SingleAt(6), FontStyle.Regular, (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        this.browseButton.Location = new Point(TableAccessor.IntAt(522), TableAccessor.IntAt(1));
        this.browseButton.Margin = new Padding(TableAccessor.IntAt(4));
        this.browseButton.Name = StringTable.fh(97166);
        this.browseButton.Size = new Size(TableAccessor.IntAt(143), TableAccessor.IntAt(39));
        this.browseButton.TabIndex = TableAccessor.IntAt(28);
        this.browseButton.Text = StringTable.fh(97176);
        this.browseButton.UseVisualStyleBackColor = true;
        this.browseButton.Click += new EventHandler(this.BrowseButton_Click);
        // 
        // folderPanel
        // 
        this.folderPanel.Anchor = (AnchorStyles)TableAccessor.IntAt(47);
        this.folderPanel.Controls.Add(this.browseButton);
        this.folderPanel.Controls.Add(this.folderTextBox);
        this.folderPanel.Location = new Point(TableAccessor.IntAt(77), TableAccessor.IntAt(439));
        this.folderPanel.Margin = new Padding(TableAccessor.IntAt(4));
        this.folderPanel.Name = StringTable.fh(97180);
        this.folderPanel.Size = new Size(TableAccessor.IntAt(517), TableAccessor.IntAt(60));
        this.folderPanel.TabIndex = TableAccessor.IntAt(146);
        // 
        // inputTextBox
        // 
        this.inputTextBox.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
        this.inputTextBox.BorderStyle = BorderStyle.FixedSingle;
        this.inputTextBox.Font = new Font(StringTable.fh(97194), TableAccessor.SingleAt(9), FontStyle.Regular, (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        this.inputTextBox.Location = new Point(0, TableAccessor.IntAt(73));
        this.inputTextBox.Margin = new Padding(TableAccessor.IntAt(8), TableAccessor.IntAt(4), TableAccessor.IntAt(8), TableAccessor.IntAt(4));
        this.inputTextBox.Multiline = true;
        this.inputTextBox.Name = StringTable.fh(97206);
        this.inputTextBox.Size = new Size(TableAccessor.IntAt(417), TableAccessor.IntAt(261));
        this.inputTextBox.TabIndex = TableAccessor.IntAt(1);
        this.inputTextBox.TextChanged += new EventHandler(this.InputTextBox_TextChanged);
        // 
        // previewTextBox
        // 
        this.previewTextBox.Anchor = (AnchorStyles)TableAccessor.IntAt(47);
        this.previewTextBox.BackColor = Color.Gainsboro;
        this.previewTextBox.BorderStyle = BorderStyle.FixedSingle;
        this.previewTextBox.Font = new Font(StringTable.fh(97194), TableAccessor.SingleAt(9), FontStyle.Regular, (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        this.previewTextBox.Location = new Point(0, TableAccessor.IntAt(107));
        this.previewTextBox.Margin = new Padding(TableAccessor.IntAt(8), TableAccessor.IntAt(4), TableAccessor.IntAt(8), TableAccessor.IntAt(4));
        this.previewTextBox.Multiline = true;
        this.previewTextBox.Name = StringTable.fh(97217);
        this.previewTextBox.ReadOnly = true;
        this.previewTextBox.Size = new Size(TableAccessor.IntAt(417), TableAccessor.IntAt(95));
        this.previewTextBox.TabIndex = TableAccessor.IntAt(4);
        // 
        // inputLabel
        // 
        this.inputLabel.AutoSize = true;
        this.inputLabel.BackColor = SystemColors.Control;
        this.inputLabel.ForeColor = SystemColors.ControlText;
        this.inputLabel.Location = new Point(TableAccessor.IntAt(415), 0);
        this.inputLabel.Name = StringTable.fh(97222);
        this.inputLabel.Size = new Size(TableAccessor.IntAt(210), TableAccessor.IntAt(28));
        this.inputLabel.TabIndex = TableAccessor.IntAt(1);
        this.inputLabel.Text = StringTable.fh(97230);
        // 
        // listPanel
        // 
        this.listPanel.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
        this.listPanel.Controls.Add(this.selectAllCheckBox);
        this.listPanel.Controls.Add(this.selectAllLabel);
        this.listPanel.Controls.Add(this.targetsLabel);
        this.listPanel.Controls.Add(this.targetsListBox);
        this.listPanel.Location = new Point(TableAccessor.IntAt(44), TableAccessor.IntAt(130));
        this.listPanel.Margin = new Padding(TableAccessor.IntAt(4));
        this.listPanel.Name = StringTable.fh(97256);
        this.listPanel.Size = new Size(TableAccessor.IntAt(417), TableAccessor.IntAt(346));
        this.listPanel.TabIndex = TableAccessor.IntAt(139);
        // 
        // inputPanel
        // 
        this.inputPanel.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
        this.inputPanel.Controls.Add(this.inputTextBox);
        this.inputPanel.Controls.Add(this.previewTextBox);
        this.inputPanel.Controls.Add(this.inputLabel);
        this.inputPanel.Location = new Point(TableAccessor.IntAt(44), TableAccessor.IntAt(130));
        this.inputPanel.Margin = new Padding(TableAccessor.IntAt(4));
        this.inputPanel.Name = StringTable.fh(97268);
        this.inputPanel.Size = new Size(TableAccessor.IntAt(417), TableAccessor.IntAt(346));
        this.inputPanel.TabIndex = TableAccessor.IntAt(144);
        // 
        // hintLabel
        // 
        this.hintLabel.Anchor = (AnchorStyles)TableAccessor.IntAt(41);
        this.hintLabel.AutoSize = true;
        this.hintLabel.BackColor = SystemColors.Control;
        this.hintLabel.ForeColor = SystemColors.ControlText;
        this.hintLabel.Location = new Point(TableAccessor.IntAt(49), TableAccessor.IntAt(394));
        this.hintLabel.Name = StringTable.fh(97029);
        this.hintLabel.Size = new Size(TableAccessor.IntAt(178), TableAccessor.IntAt(28));
        this.hintLabel.TabIndex = TableAccessor.IntAt(156);
        this.hintLabel.Text = StringTable.fh(97034);
        // 
        // ExcelExportForm
        // 
        this.AutoScaleDimensions = new SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(TableAccessor.IntAt(392), TableAccessor.IntAt(516));
        this.Controls.Add(this.hintLabel);
        this.Controls.Add(this.linkButton);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.exportButton);
        this.Controls.Add(this.limitLabel);
        this.Controls.Add(this.limitTextBox);
        this.Controls.Add(this.folderPanel);
        this.Controls.Add(this.listPanel);
        this.Controls.Add(this.inputPanel);
        this.MinimumSize = new Size(TableAccessor.IntAt(481), TableAccessor.IntAt(481));
        this.Name = StringTable.fh(97053);
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable.fh(96480);
        this.Shown += new EventHandler(this.ExcelExportForm_Shown);
        this.folderPanel.ResumeLayout(false);
        this.folderPanel.PerformLayout();
        this.listPanel.ResumeLayout(false);
        this.listPanel.PerformLayout();
        this.inputPanel.ResumeLayout(false);
        this.inputPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
