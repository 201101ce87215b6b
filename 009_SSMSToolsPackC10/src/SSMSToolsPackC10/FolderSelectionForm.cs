/*
 * Collects an export folder and a set of target databases in a modal dialog. The constructor
 * builds the controls, then LoadData picks a mode from multipleDatabases. List mode fills a
 * checked list from a DatabaseInfo/ServerInfo query. Single mode stores one SettingsSnapshot built
 * from two DatabaseHost.r values and shows the text panel instead. Accept checks the folder and
 * the selection, adds the checked entries to selectedItems and closes with OK, after which callers
 * read FolderPath, Quantity, Description and GetSelectedItems.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

public class FolderSelectionForm : Form
{
    private bool multipleDatabases;
    /// <summary>
    /// Result list returned by GetSelectedItems: single mode seeds it in LoadData, and Accept
    /// appends the checked list entries.
    /// </summary>
    private List<SettingsSnapshot> selectedItems;
    private IContainer components;
    private Button btnExit;
    private Panel panel5;
    private Button button3;
    private Label label6;
    private TextBox txtDb;
    private CheckBox chkManyDbs;
    private Label panel4;
    private TextBox fsPath;
    private Label label1;
    private CheckedListBox lbDbs;
    private Button btnCf;
    private Panel pnlFolder;
    private TextBox txtSql;
    private TextBox txtResult;
    private Label label3;
    private Panel pnlProd;
    private Panel panel2;
    private Label label4;

    public FolderSelectionForm()
    {
        InitializeComponent();
        LoadData();
    }

    private void LoadData()
    {
        this.selectedItems = new List<SettingsSnapshot>();
        // pnlProd and panel2 share one location and size, so exactly one of them is visible.
        this.pnlProd.Visible = this.multipleDatabases;
        this.panel2.Visible = !this.multipleDatabases;
        if (this.multipleDatabases)
        {
            this.LoadDatabases();
            // Checking the box fires chkManyDbs_CheckedChanged, which ticks every entry, so the
            // list has to be loaded before this line.
            this.chkManyDbs.Checked = true;
        }
        else
        {
            string itemName = DatabaseHost.r.i();
            string itemDetail = DatabaseHost.r.k();
            // Uses id 0 rather than a DatabaseInfo row id, with the same name-then-detail argument
            // order as the list entries.
            this.selectedItems.Add(new SettingsSnapshot(0, itemName, itemDetail));
            this.UpdateSummary();
        }
        // Starts from the last saved folder; Accept refuses to close while this text is empty.
        this.fsPath.Text = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().LastUsedFolder;
    }

    private void LoadDatabases()
    {
        using (SqlConnection connection = DatabaseHost.r.o())
        {
            using (SqlCommand sqlCommand = new SqlCommand("SELECT d.Id, s.Name as Server, d.Name as Db FROM DatabaseInfo d with (nolock) inner join ServerInfo s with (nolock) on d.ServerInfoId = s.Id", connection))
            {
                connection.Open();
                var sqlDataReader = sqlCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                // Each row becomes an entry of DatabaseInfo Id, database name and server name.
                while (sqlDataReader.Read())
                    this.lbDbs.Items.Add(new SettingsSnapshot(Convert.ToInt32(sqlDataReader["Id"]), sqlDataReader["Db"].ToString(), sqlDataReader["Server"].ToString()));
            }
        }
    }

    private void txtDb_Leave(object sender, EventArgs e)
    {
        TextBox textBox = sender as TextBox;
        ulong result;
        // Text that does not parse as a ulong, such as "abc" or "-3", is replaced with "1" so that
        // Quantity can convert it.
        if (!ulong.TryParse(textBox.Text, out result))
            textBox.Text = "1";
    }

    private void txtDb_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode != Keys.Enter)
            return;
        // Normalises first because Leave has not fired yet while the box still has focus.
        this.txtDb_Leave(sender, EventArgs.Empty);
        this.Accept();
    }

    private void Accept()
    {
        if (this.fsPath.Text == "")
        {
            MessageBox.Show(this, "Select the folder to export to", ModuleInformation.VersionInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else if (this.multipleDatabases && this.lbDbs.CheckedItems.Count == 0)
        {
            MessageBox.Show("Select at least one database to export. Or close this dialog if you want to run these reports for a single database instead.");
        }
        else
        {
            // In single mode the list is hidden and never loaded, so nothing is appended to the
            // seeded entry.
            foreach (object checkedItem in lbDbs.CheckedItems)
                this.selectedItems.Add(checkedItem as SettingsSnapshot);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }

    public string Description
    {
        get
        {
            // List mode reports an empty string because the text panel is hidden there.
            return this.multipleDatabases ? "" : this.txtSql.Text;
        }
    }

    public ulong Quantity
    {
        get
        {
            // Depends on txtDb_Leave or the Enter path having reset non-numeric text to "1".
            return Convert.ToUInt64(this.txtDb.Text);
        }
    }

    public string FolderPath
    {
        get
        {
            return this.fsPath.Text;
        }
    }

    internal List<SettingsSnapshot> GetSelectedItems()
    {
        // Returns the field itself, so changes made by the caller show up in this form's list.
        return this.selectedItems;
    }

    private void btnCf_Click(object sender, EventArgs e)
    {
        using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
        {
            folderBrowserDialog.SelectedPath = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().LastUsedFolder;
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = "Select the folder where files will be exported to";
            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;
            // Saves the folder before updating fsPath, so the next dialog and the next LoadData
            // start from it.
            SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().LastUsedFolder = folderBrowserDialog.SelectedPath;
            SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().Save();
            this.fsPath.Text = folderBrowserDialog.SelectedPath;
            // Enables the accept button once a folder has been chosen.
            this.button3.Enabled = true;
        }
    }

    private void chkManyDbs_CheckedChanged(object sender, EventArgs e)
    {
        // Ticks or unticks every entry to match the box.
        bool isChecked = (sender as CheckBox).Checked;
        for (int index = 0; index < lbDbs.Items.Count; ++index)
            lbDbs.SetItemChecked(index, isChecked);
    }

    private void button3_Click(object sender, EventArgs e)
    {
        this.Accept();
    }

    private void txtSql_TextChanged(object sender, EventArgs e)
    {
        this.UpdateSummary();
    }

    private void UpdateSummary()
    {
        // For example, txtDb "1" and txtSql "abc" give "Server: 1; Database: abc".
        this.txtResult.Text = "Server: " + txtDb.Text + "; Database: " + this.txtSql.Text;
    }

    private void txtDb_TextChanged(object sender, EventArgs e)
    {
        this.UpdateSummary();
    }

    private void btnExit_Click(object sender, EventArgs e)
    {
        // Shows InfoDialog modally and leaves this form's DialogResult unchanged.
        using (InfoDialog pageWindow = new InfoDialog())
            pageWindow.ShowDialog();
    }

    private void Form_Shown(object sender, EventArgs e)
    {
        // Focuses the input of whichever panel LoadData made visible.
        if (this.multipleDatabases)
            lbDbs.Focus();
        else
            this.txtSql.Focus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing & (this.components != null))
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Handlers are attached after initial values such as txtDb's "1" are set, so building the form
    /// does not call UpdateSummary.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnExit = new Button();
        this.panel5 = new Panel();
        this.button3 = new Button();
        this.label6 = new Label();
        this.txtDb = new TextBox();
        this.chkManyDbs = new CheckBox();
        this.panel4 = new Label();
        this.fsPath = new TextBox();
        this.label1 = new Label();
        this.lbDbs = new CheckedListBox();
        this.btnCf = new Button();
        this.pnlFolder = new Panel();
        this.txtSql = new TextBox();
        this.txtResult = new TextBox();
        this.label3 = new Label();
        this.pnlProd = new Panel();
        this.panel2 = new Panel();
        this.label4 = new Label();
        this.pnlFolder.SuspendLayout();
        this.pnlProd.SuspendLayout();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
        this.btnExit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btnExit.BackColor = SystemColors.Control;
        this.btnExit.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.btnExit.ForeColor = SystemColors.ControlText;
        this.btnExit.ImageAlign = ContentAlignment.MiddleLeft;
        this.btnExit.Location = new Point(412, 36);
        this.btnExit.Margin = new Padding(4);
        this.btnExit.Name = "btnExit";
        this.btnExit.Size = new Size(317, 53);
        this.btnExit.TabIndex = 15;
        this.btnExit.Text = "Export";
        this.btnExit.UseVisualStyleBackColor = false;
        this.btnExit.Click += new EventHandler(this.btnExit_Click);
        this.panel5.BackColor = Color.FromArgb(0, 102, 103);
        this.panel5.Dock = DockStyle.Top;
        this.panel5.Location = new Point(0, 383);
        this.panel5.Margin = new Padding(4);
        this.panel5.Name = "panel5";
        this.panel5.Size = new Size(368, 17);
        this.panel5.TabIndex = 124;
        this.button3.Anchor = AnchorStyles.Right;
        this.button3.BackColor = SystemColors.Control;
        this.button3.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.button3.ForeColor = SystemColors.ControlText;
        this.button3.ImageAlign = ContentAlignment.MiddleLeft;
        this.button3.Location = new Point(406, 333);
        this.button3.Margin = new Padding(4);
        this.button3.Name = "button3";
        this.button3.Size = new Size(407, 53);
        this.button3.TabIndex = 14;
        this.button3.Text = "Export on iteration updates";
        this.button3.UseVisualStyleBackColor = false;
        this.button3.Click += new EventHandler(this.button3_Click);
        this.label6.AutoSize = true;
        this.label6.BackColor = SystemColors.Control;
        this.label6.ForeColor = SystemColors.ControlText;
        this.label6.Location = new Point(88, 20);
        this.label6.Name = "label6";
        this.label6.Size = new Size(30, 21);
        this.label6.TabIndex = 108;
        this.label6.Text = "&Db:";
        this.txtDb.Location = new Point(36, 36);
        this.txtDb.Margin = new Padding(3, 4, 3, 4);
        this.txtDb.Name = "txtDb";
        this.txtDb.Size = new Size(80, 38);
        this.txtDb.TabIndex = 105;
        this.txtDb.Text = "1";
        this.txtDb.TextChanged += new EventHandler(this.txtDb_TextChanged);
        this.txtDb.KeyUp += new KeyEventHandler(this.txtDb_KeyUp);
        this.txtDb.Leave += new EventHandler(this.txtDb_Leave);
        this.chkManyDbs.AutoSize = true;
        this.chkManyDbs.BackColor = Color.White;
        this.chkManyDbs.FlatAppearance.BorderColor = Color.Black;
        this.chkManyDbs.Location = new Point(4, 87);
        this.chkManyDbs.Margin = new Padding(3, 4, 3, 4);
        this.chkManyDbs.Name = "chkManyDbs";
        this.chkManyDbs.Size = new Size(20, 40);
        this.chkManyDbs.TabIndex = 71;
        this.chkManyDbs.UseVisualStyleBackColor = false;
        this.chkManyDbs.CheckedChanged += new EventHandler(this.chkManyDbs_CheckedChanged);
        this.panel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.panel4.BackColor = Color.White;
        this.panel4.BorderStyle = BorderStyle.FixedSingle;
        this.panel4.Location = new Point(0, 67);
        this.panel4.Margin = new Padding(4, 0, 4, 0);
        this.panel4.Name = "panel4";
        this.panel4.Padding = new Padding(20, 0, 0, 0);
        this.panel4.Size = new Size(393, 67);
        this.panel4.TabIndex = 16;
        this.panel4.Text = "Check to apply the reports to multiple databases";
        this.panel4.TextAlign = ContentAlignment.MiddleLeft;
        this.fsPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.fsPath.BackColor = SystemColors.Window;
        this.fsPath.Location = new Point(4, 4);
        this.fsPath.Margin = new Padding(3, 4, 3, 4);
        this.fsPath.Name = "fsPath";
        this.fsPath.ReadOnly = true;
        this.fsPath.Size = new Size(480, 38);
        this.fsPath.TabIndex = 17;
        this.label1.AutoSize = true;
        this.label1.BackColor = SystemColors.Control;
        this.label1.ForeColor = SystemColors.ControlText;
        this.label1.Location = new Point(391, 0);
        this.label1.Name = "label1";
        this.label1.Size = new Size(117, 21);
        this.label1.TabIndex = 36;
        this.label1.Text = "Select Databases";
        this.lbDbs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.lbDbs.BorderStyle = BorderStyle.FixedSingle;
        this.lbDbs.CheckOnClick = true;
        this.lbDbs.FormattingEnabled = true;
        this.lbDbs.IntegralHeight = false;
        this.lbDbs.Location = new Point(0, 37);
        this.lbDbs.Margin = new Padding(3, 4, 3, 4);
        this.lbDbs.Name = "lbDbs";
        this.lbDbs.Size = new Size(393, 481);
        this.lbDbs.TabIndex = 8;
        this.lbDbs.ThreeDCheckBoxes = true;
        this.btnCf.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btnCf.BackgroundImageLayout = ImageLayout.None;
        this.btnCf.FlatAppearance.BorderSize = 0;
        this.btnCf.FlatAppearance.MouseDownBackColor = Color.White;
        this.btnCf.FlatAppearance.MouseOverBackColor = Color.White;
        this.btnCf.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.btnCf.Location = new Point(454, 1);
        this.btnCf.Margin = new Padding(4);
        this.btnCf.Name = "btnCf";
        this.btnCf.Size = new Size(119, 31);
        this.btnCf.TabIndex = 13;
        this.btnCf.Text = "Change folder";
        this.btnCf.UseVisualStyleBackColor = true;
        this.btnCf.Click += new EventHandler(this.btnCf_Click);
        this.pnlFolder.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
        this.pnlFolder.Controls.Add(this.btnCf);
        this.pnlFolder.Controls.Add(this.fsPath);
        this.pnlFolder.Location = new Point(71, 398);
        this.pnlFolder.Margin = new Padding(4);
        this.pnlFolder.Name = "pnlFolder";
        this.pnlFolder.Size = new Size(451, 53);
        this.pnlFolder.TabIndex = 122;
        this.txtSql.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.txtSql.BorderStyle = BorderStyle.FixedSingle;
        this.txtSql.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.txtSql.Location = new Point(0, 67);
        this.txtSql.Margin = new Padding(3, 4, 3, 4);
        this.txtSql.Multiline = true;
        this.txtSql.Name = "txtSql";
        this.txtSql.Size = new Size(393, 241);
        this.txtSql.TabIndex = 1;
        this.txtSql.TextChanged += new EventHandler(this.txtSql_TextChanged);
        this.txtResult.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.txtResult.BackColor = Color.Gainsboro;
        this.txtResult.BorderStyle = BorderStyle.FixedSingle;
        this.txtResult.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.txtResult.Location = new Point(0, 346);
        this.txtResult.Margin = new Padding(3, 4, 3, 4);
        this.txtResult.Multiline = true;
        this.txtResult.Name = "txtResult";
        this.txtResult.ReadOnly = true;
        this.txtResult.Size = new Size(393, 80);
        this.txtResult.TabIndex = 4;
        this.label3.AutoSize = true;
        this.label3.BackColor = SystemColors.Control;
        this.label3.ForeColor = SystemColors.ControlText;
        this.label3.Location = new Point(391, 0);
        this.label3.Name = "label3";
        this.label3.Size = new Size(185, 21);
        this.label3.TabIndex = 1;
        this.label3.Text = "&Query result summary";
        this.pnlProd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pnlProd.Controls.Add(this.chkManyDbs);
        this.pnlProd.Controls.Add(this.panel4);
        this.pnlProd.Controls.Add(this.label1);
        this.pnlProd.Controls.Add(this.lbDbs);
        this.pnlProd.Location = new Point(36, 47);
        this.pnlProd.Margin = new Padding(4);
        this.pnlProd.Name = "pnlProd";
        this.pnlProd.Size = new Size(393, 322);
        this.pnlProd.TabIndex = 115;
        this.panel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.panel2.Controls.Add(this.txtSql);
        this.panel2.Controls.Add(this.txtResult);
        this.panel2.Controls.Add(this.label3);
        this.panel2.Location = new Point(36, 47);
        this.panel2.Margin = new Padding(4);
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(393, 322);
        this.panel2.TabIndex = 120;
        this.label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.label4.AutoSize = true;
        this.label4.BackColor = SystemColors.Control;
        this.label4.ForeColor = SystemColors.ControlText;
        this.label4.Location = new Point(42, 370);
        this.label4.Name = "label4";
        this.label4.Size = new Size(153, 21);
        this.label4.TabIndex = 132;
        this.label4.Text = "Files will be exported to";
        this.AutoScaleDimensions = new SizeF(8f, 16f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(368, 482);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.btnExit);
        this.Controls.Add(this.panel5);
        this.Controls.Add(this.button3);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.txtDb);
        this.Controls.Add(this.pnlFolder);
        this.Controls.Add(this.pnlProd);
        this.Controls.Add(this.panel2);
        this.MinimumSize = new Size(414, 414);
        this.Name = "frmExcelExportDbReports";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Export on iteration updates";
        this.Shown += new EventHandler(this.Form_Shown);
        this.pnlFolder.ResumeLayout(false);
        this.pnlFolder.PerformLayout();
        this.pnlProd.ResumeLayout(false);
        this.pnlProd.PerformLayout();
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
