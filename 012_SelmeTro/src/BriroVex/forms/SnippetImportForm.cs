/*
 * Lets the user pick an XML snippet file, lists its snippets in a checkbox grid, and returns the
 * checked ones as ConfigItem objects. LoadSnippetFile turns each ssmsSnippet element into a
 * DataTable row. It pairs each row by shortcut with snippet text already held in
 * SqlSnippetSettings, then binds the table to the grid and to the two detail text boxes. The
 * click, Space key and select-all handlers all write the Include column and recompute the "x of y"
 * count in totalLabel, using two flags so one handler does not undo another. GetSelectedSnippets
 * reads the checked rows back and needs a table to have been loaded.
 */
using SSMSToolsPackFeatures.SqlSnippet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

public class SnippetImportForm : Form
{
    /// <summary>
    /// Set while a grid handler unchecks selectAllCheckBox, so SelectAllCheckedChanged returns
    /// without overwriting every row's Include value.
    /// </summary>
    private bool suppressSelectAll;
    /// <summary>
    /// Set after a Space key toggle; the next Include-column click then only clears this flag
    /// instead of toggling a row.
    /// </summary>
    private bool ignoreNextCellClick;
    private IContainer components;
    private Panel bottomPanel;
    private DataGridView snippetsGrid;
    private SplitContainer splitContainer;
    private Button okButton;
    private Button cancelButton;
    private Button loadButton;
    private Label hintLabel;
    private TextBox filePathTextBox;
    private RichTextBox descriptionTextBox;
    private CheckBox selectAllCheckBox;
    private Label selectedLabel;
    private Label totalLabel;
    private RichTextBox snippetTextBox;
    private Panel descriptionPanel;
    private Label descriptionLabel;
    private Panel snippetPanel;
    private Label snippetLabel;
    private Panel separatorPanel;

    /// <summary>
    /// Setting Checked to true raises SelectAllCheckedChanged while the grid is still empty, so
    /// totalLabel starts as "0 of 0"; the snippet panel stays hidden until SnippetsGridRowEnter
    /// shows it.
    /// </summary>
    public SnippetImportForm()
    {
        this.InitializeComponent();
        this.snippetPanel.Visible = false;
        this.selectAllCheckBox.Checked = true;
    }

    /// <summary>
    /// Builds a fresh table on every call and rebinds the grid to it, so rows from a previously
    /// loaded file are replaced. A missing ShortCut, Text or IgnoreCase element, or an IgnoreCase
    /// value other than true or false, throws before the grid is touched, leaving the earlier rows
    /// in place.
    /// </summary>
    private void LoadSnippetFile(string fileName)
    {
        DataTable dataTable1;
        List<string> list1;
        List<string> list2;
        bool result1;
        string s1;
        int num2;
        dataTable1 = new DataTable();
        dataTable1.Columns.Add("Include", typeof(bool));
        dataTable1.Columns.Add("Name", typeof(string));
        dataTable1.Columns.Add("Store", typeof(bool));
        dataTable1.Columns.Add("Description", typeof(string));
        dataTable1.Columns.Add("SqlSnippet", typeof(string));
        dataTable1.Columns.Add("Shortcut", typeof(string));
        dataTable1.Columns["Include"].DefaultValue = true;
        dataTable1.Columns["Name"].DefaultValue = "";
        dataTable1.Columns["Store"].DefaultValue = true;
        dataTable1.Columns["Description"].DefaultValue = "";
        dataTable1.Columns["SqlSnippet"].DefaultValue = "";
        dataTable1.Columns["Shortcut"].DefaultValue = "";
        // The two lists line up by index only while each existing snippet has exactly one ShortCut
        // and one Text element; shortcuts are lowercased so the lookup below ignores case.
        IEnumerable<XElement> xelements = XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Elements("ssmsSnippet");
        list1 = xelements.Elements("ShortCut").Select(x => x.Value.ToLower()).ToList();
        list2 = xelements.Elements("Text").Select(x => x.Value).ToList();
        // The path is read from filePathTextBox, which LoadButtonClick fills before calling here.
        foreach (XElement xelement1 in XDocument.Load(this.filePathTextBox.Text).Root.Elements("ssmsSnippet"))
        {
            string a1 = xelement1.Element("ShortCut").Value;
            string s2 = xelement1.Element("Text").Value;
            // An empty description is shown as Other.
            if (s2 == "")
                s2 = "Other";
            // IgnoreCase fills the Store column, which GetSelectedSnippets passes into each
            // ConfigItem; the optional Type element fills Shortcut and stays empty when absent.
            result1 = bool.Parse(xelement1.Element("IgnoreCase").Value);
            s1 = "";
            XElement xelement2 = xelement1.Element("Type");
            if (xelement2 != null)
                s1 = xelement2.Value;
            // Example: if the settings hold shortcuts ssf and sel and the file has SEL, IndexOf
            // returns 1 and the row takes the existing text at list2[1]; an unmatched shortcut
            // gets an empty SQL snippet.
            num2 = list1.IndexOf(a1.ToLower());
            if (num2 >= 0)
                dataTable1.Rows.Add(true, a1, result1, s2, list2[num2], s1);
            else
                dataTable1.Rows.Add(true, a1, result1, s2, "", s1);
        }
        this.snippetsGrid.DataSource = dataTable1;
        this.snippetsGrid.Columns["Include"].HeaderText = "Include";
        this.snippetsGrid.Columns["Include"].SortMode = DataGridViewColumnSortMode.Automatic;
        this.snippetsGrid.Columns["Include"].Resizable = DataGridViewTriState.False;
        this.snippetsGrid.Columns["Include"].Width = 68;
        this.snippetsGrid.Columns["Name"].HeaderText = "Name";
        this.snippetsGrid.Columns["Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        this.snippetsGrid.Columns["Name"].SortMode = DataGridViewColumnSortMode.Automatic;
        this.snippetsGrid.Sort(this.snippetsGrid.Columns["Name"], ListSortDirection.Ascending);
        this.snippetsGrid.Columns["Store"].HeaderText = "Store";
        this.snippetsGrid.Columns["Store"].SortMode = DataGridViewColumnSortMode.Automatic;
        this.snippetsGrid.Columns["Store"].Resizable = DataGridViewTriState.False;
        this.snippetsGrid.Columns["Store"].Width = 90;
        // The three hidden columns are shown through the text-box bindings below, which follow the
        // grid's current row because both bind to the same table.
        this.snippetsGrid.Columns["Description"].Visible = false;
        this.snippetsGrid.Columns["SqlSnippet"].Visible = false;
        this.snippetsGrid.Columns["Shortcut"].Visible = false;
        // Clearing first matters on a second load, since adding another Text binding to a control
        // that already has one throws.
        this.descriptionTextBox.DataBindings.Clear();
        this.descriptionTextBox.DataBindings.Add("Text", (object)dataTable1, "Description");
        this.snippetTextBox.DataBindings.Clear();
        this.snippetTextBox.DataBindings.Add("Text", (object)dataTable1, "SqlSnippet");
        // Every new row has Include set, so the count starts at all rows, e.g. "12 of 12".
        int rowCount = dataTable1.Rows.Count;
        string str1 = rowCount.ToString();
        this.totalLabel.Text = str1 + " of " + str1;
    }

    /// <summary>
    /// Returns the rows whose Include box is checked as ConfigItem objects with no date. Needs
    /// LoadSnippetFile to have run; before that the grid has no DataTable source.
    /// </summary>
    internal IList<ConfigItem> GetSelectedSnippets()
    {
        IEnumerable<ConfigItem> source1;
        source1 = from DataRow dataRow in (this.snippetsGrid.DataSource as DataTable).Rows
                  where Convert.ToBoolean(dataRow["Include"])
                  select new ConfigItem(dataRow["Name"].ToString(), dataRow["Description"].ToString(), Convert.ToBoolean(dataRow["Store"]), dataRow["Shortcut"].ToString(), new DateTime?());
        return source1.ToList();
    }

    /// <summary>
    /// Cancelling the dialog leaves the path and grid unchanged; any exception from loading is
    /// reported in a message box and the form stays open.
    /// </summary>
    private void LoadButtonClick(object sender, EventArgs e)
    {
        using (OpenFileDialog openFileDialog = new OpenFileDialog())
        {
            openFileDialog.Title = "Select a settings file to merge with this one";
            openFileDialog.Filter = "XML files (*.xml)|*.xml";
            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = false;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;
            this.filePathTextBox.Text = openFileDialog.FileName;
        }
        try
        {
            this.LoadSnippetFile(this.filePathTextBox.Text);
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, "The selected file could not be read as a snippet file." + Environment.NewLine + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// The grid is read-only, so its checkbox never changes by itself; this handler flips Include
    /// for clicks on column 0 of a data row and skips header clicks, whose row index is -1.
    /// </summary>
    private void SnippetsGridCellClick(object sender, DataGridViewCellEventArgs e)
    {
        DataGridView dataGridView;
        int selected;
        int rowCount;
        string str;
        if (e.RowIndex < 0 || e.ColumnIndex != 0)
            return;
        if (this.ignoreNextCellClick)
        {
            this.ignoreNextCellClick = false;
        }
        else
        {
            dataGridView = sender as DataGridView;
            dataGridView[0, e.RowIndex].Value = !Convert.ToBoolean(dataGridView[0, e.RowIndex].Value);
            rowCount = this.snippetsGrid.Rows.Count;
            str = rowCount.ToString();
            selected = this.snippetsGrid.Rows.Cast<DataGridViewRow>().Where(x => Convert.ToBoolean(x.Cells["Include"].Value)).Count();
            this.totalLabel.Text = selected.ToString() + " of " + str;
            // Any manual toggle unchecks select-all; the flag keeps SelectAllCheckedChanged from
            // then clearing every row.
            this.suppressSelectAll = true;
            this.selectAllCheckBox.Checked = false;
            this.suppressSelectAll = false;
        }
    }

    /// <summary>
    /// Space flips each selected row on its own: with rows A (checked) and B (unchecked) selected,
    /// A becomes unchecked and B checked.
    /// </summary>
    private void SnippetsGridKeyUp(object sender, KeyEventArgs e)
    {
        DataGridView dataGridView;
        int index;
        int selected;
        int rowCount;
        string str;
        if (e.KeyCode != Keys.Space)
            return;
        dataGridView = sender as DataGridView;
        if (dataGridView.SelectedRows == null || dataGridView.SelectedRows.Count <= 0)
            return;
        foreach (DataGridViewRow selectedRow in dataGridView.SelectedRows)
        {
            index = selectedRow.Index;
            dataGridView[0, index].Value = !Convert.ToBoolean(dataGridView[0, index].Value);
        }
        rowCount = this.snippetsGrid.Rows.Count;
        str = rowCount.ToString();
        selected = this.snippetsGrid.Rows.Cast<DataGridViewRow>().Where(x => Convert.ToBoolean(x.Cells["Include"].Value)).Count();
        this.totalLabel.Text = selected.ToString() + " of " + str;
        this.suppressSelectAll = true;
        this.selectAllCheckBox.Checked = false;
        this.suppressSelectAll = false;
        // Makes SnippetsGridCellClick ignore the next click on the Include column.
        this.ignoreNextCellClick = true;
    }

    /// <summary>
    /// Writes the box's state into every row and sets the count to all or none, e.g. "5 of 5" or "0
    /// of 5"; returns at once while a grid handler is unchecking the box.
    /// </summary>
    private void SelectAllCheckedChanged(object sender, EventArgs e)
    {
        bool check;
        string str;
        int rowCount;
        if (this.suppressSelectAll)
            return;
        check = this.selectAllCheckBox.Checked;
        foreach (DataGridViewRow dataGridViewRow in this.snippetsGrid.Rows)
        {
            this.snippetsGrid[0, dataGridViewRow.Index].Value = check;
        }
        rowCount = this.snippetsGrid.Rows.Count;
        str = rowCount.ToString();
        if (check)
            this.totalLabel.Text = str + " of " + str;
        else
            this.totalLabel.Text = "0 of " + str;
    }

    /// <summary>
    /// Clearing the current cell leaves no row highlighted when the form opens, and focus goes to
    /// the load button.
    /// </summary>
    private void FormShown(object sender, EventArgs e)
    {
        this.snippetsGrid.CurrentCell = (DataGridViewCell)null;
        this.loadButton.Focus();
    }

    /// <summary>
    /// Rows built by LoadSnippetFile hold an empty string rather than null in SqlSnippet, so the
    /// panel is shown for any of those rows.
    /// </summary>
    private void SnippetsGridRowEnter(object sender, DataGridViewCellEventArgs e)
    {
        if ((sender as DataGridView)["SqlSnippet", e.RowIndex].Value != null)
            this.snippetPanel.Visible = true;
        else
            this.snippetPanel.Visible = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the grid, load button, select-all and Shown handlers; OK and
    /// Cancel close the dialog through their DialogResult, and OK also answers the Enter key.
    /// </summary>
    private void InitializeComponent()
    {
        this.bottomPanel = new Panel();
        this.snippetsGrid = new DataGridView();
        this.splitContainer = new SplitContainer();
        this.descriptionPanel = new Panel();
        this.descriptionTextBox = new RichTextBox();
        this.descriptionLabel = new Label();
        this.snippetPanel = new Panel();
        this.snippetTextBox = new RichTextBox();
        this.separatorPanel = new Panel();
        this.snippetLabel = new Label();
        this.okButton = new Button();
        this.cancelButton = new Button();
        this.loadButton = new Button();
        this.hintLabel = new Label();
        this.filePathTextBox = new TextBox();
        this.selectAllCheckBox = new CheckBox();
        this.selectedLabel = new Label();
        this.totalLabel = new Label();
        ((ISupportInitialize)this.snippetsGrid).BeginInit();
        ((ISupportInitialize)this.splitContainer).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.descriptionPanel.SuspendLayout();
        this.snippetPanel.SuspendLayout();
        this.SuspendLayout();
        this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new System.Drawing.Point(0, 129);
        this.bottomPanel.Margin = new Padding(2);
        this.bottomPanel.Name = "panel5";
        this.bottomPanel.Size = new System.Drawing.Size(102, 5);
        this.bottomPanel.TabIndex = 38;
        this.snippetsGrid.AllowUserToAddRows = false;
        this.snippetsGrid.AllowUserToDeleteRows = false;
        this.snippetsGrid.AllowUserToResizeColumns = false;
        this.snippetsGrid.AllowUserToResizeRows = false;
        this.snippetsGrid.BackgroundColor = Color.White;
        this.snippetsGrid.BorderStyle = BorderStyle.None;
        this.snippetsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.snippetsGrid.Dock = DockStyle.Fill;
        this.snippetsGrid.Location = new System.Drawing.Point(0, 0);
        this.snippetsGrid.Name = "dgvSnippets";
        this.snippetsGrid.ReadOnly = true;
        this.snippetsGrid.RowHeadersVisible = false;
        this.snippetsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.snippetsGrid.Size = new System.Drawing.Size(162, 131);
        this.snippetsGrid.TabIndex = 132;
        this.snippetsGrid.CellClick += new DataGridViewCellEventHandler(this.SnippetsGridCellClick);
        this.snippetsGrid.RowEnter += new DataGridViewCellEventHandler(this.SnippetsGridRowEnter);
        this.snippetsGrid.KeyUp += new KeyEventHandler(this.SnippetsGridKeyUp);
        this.splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.splitContainer.BorderStyle = BorderStyle.FixedSingle;
        this.splitContainer.Location = new System.Drawing.Point(47, 133);
        this.splitContainer.Name = "splitContainer1";
        this.splitContainer.Panel1.Controls.Add((Control)this.snippetsGrid);
        this.splitContainer.Panel2.Controls.Add((Control)this.descriptionPanel);
        this.splitContainer.Panel2.Controls.Add((Control)this.snippetPanel);
        this.splitContainer.Size = new System.Drawing.Size(64, 134);
        this.splitContainer.SplitterDistance = 163;
        this.splitContainer.TabIndex = 117;
        this.descriptionPanel.Controls.Add((Control)this.descriptionTextBox);
        this.descriptionPanel.Controls.Add((Control)this.descriptionLabel);
        this.descriptionPanel.Dock = DockStyle.Fill;
        this.descriptionPanel.Location = new System.Drawing.Point(0, 0);
        this.descriptionPanel.Name = "panel3";
        this.descriptionPanel.Size = new System.Drawing.Size(164, 20);
        this.descriptionPanel.TabIndex = 165;
        this.descriptionTextBox.BorderStyle = BorderStyle.None;
        this.descriptionTextBox.Dock = DockStyle.Fill;
        this.descriptionTextBox.Location = new System.Drawing.Point(0, 22);
        this.descriptionTextBox.Name = "rtfDescription";
        this.descriptionTextBox.Size = new System.Drawing.Size(164, 166);
        this.descriptionTextBox.TabIndex = 0;
        this.descriptionTextBox.Text = "";
        this.descriptionLabel.Dock = DockStyle.Top;
        this.descriptionLabel.Location = new System.Drawing.Point(0, 0);
        this.descriptionLabel.Name = "label4";
        this.descriptionLabel.Size = new System.Drawing.Size(164, 22);
        this.descriptionLabel.TabIndex = 167;
        this.descriptionLabel.Text = "Description";
        this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.snippetPanel.Controls.Add((Control)this.snippetTextBox);
        this.snippetPanel.Controls.Add((Control)this.snippetLabel);
        this.snippetPanel.Controls.Add((Control)this.separatorPanel);
        this.snippetPanel.Dock = DockStyle.Bottom;
        this.snippetPanel.Location = new System.Drawing.Point(0, 20);
        this.snippetPanel.Name = "panel4";
        this.snippetPanel.Size = new System.Drawing.Size(164, 168);
        this.snippetPanel.TabIndex = 169;
        this.snippetTextBox.BackColor = SystemColors.Window;
        this.snippetTextBox.BorderStyle = BorderStyle.None;
        this.snippetTextBox.Dock = DockStyle.Fill;
        this.snippetTextBox.Location = new System.Drawing.Point(0, 56);
        this.snippetTextBox.Name = "rtfSnippet";
        this.snippetTextBox.ReadOnly = true;
        this.snippetTextBox.Size = new System.Drawing.Size(164, 170);
        this.snippetTextBox.TabIndex = 1;
        this.snippetTextBox.Text = "";
        this.separatorPanel.BackColor = Color.Black;
        this.separatorPanel.Dock = DockStyle.Top;
        this.separatorPanel.Location = new System.Drawing.Point(0, 0);
        this.separatorPanel.Name = "panel2";
        this.separatorPanel.Size = new System.Drawing.Size(164, 1);
        this.separatorPanel.TabIndex = 169;
        this.snippetLabel.Dock = DockStyle.Top;
        this.snippetLabel.Location = new System.Drawing.Point(0, 1);
        this.snippetLabel.Name = "label2";
        this.snippetLabel.Size = new System.Drawing.Size(164, 22);
        this.snippetLabel.TabIndex = 167;
        this.snippetLabel.Text = "SQL snippet";
        this.snippetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.BackColor = SystemColors.Control;
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.FlatAppearance.BorderColor = Color.Black;
        this.okButton.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)60);
        this.okButton.ForeColor = SystemColors.ControlText;
        this.okButton.Location = new System.Drawing.Point(140, 141);
        this.okButton.Margin = new Padding(2);
        this.okButton.Name = "cmdOK";
        this.okButton.Size = new System.Drawing.Size(58, 63);
        this.okButton.TabIndex = 142;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = false;
        this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.cancelButton.BackColor = SystemColors.Control;
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.FlatAppearance.BorderColor = Color.Black;
        this.cancelButton.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)60);
        this.cancelButton.ForeColor = SystemColors.ControlText;
        this.cancelButton.Location = new System.Drawing.Point(143, 141);
        this.cancelButton.Margin = new Padding(2);
        this.cancelButton.Name = "cmdCancel";
        this.cancelButton.Size = new System.Drawing.Size(58, 63);
        this.cancelButton.TabIndex = 144;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = false;
        this.loadButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.loadButton.BackColor = SystemColors.Control;
        this.loadButton.FlatAppearance.BorderColor = Color.Black;
        this.loadButton.Font = new System.Drawing.Font("Segoe UI", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)60);
        this.loadButton.ForeColor = SystemColors.ControlText;
        this.loadButton.Location = new System.Drawing.Point(171, 80);
        this.loadButton.Margin = new Padding(2);
        this.loadButton.Name = "cmdLoadSnippets";
        this.loadButton.Size = new System.Drawing.Size(146, 42);
        this.loadButton.TabIndex = 147;
        this.loadButton.Text = "Load snippets...";
        this.loadButton.UseVisualStyleBackColor = false;
        this.loadButton.Click += new EventHandler(this.LoadButtonClick);
        this.hintLabel.AutoSize = true;
        this.hintLabel.Location = new System.Drawing.Point(52, 27);
        this.hintLabel.Name = "label7";
        this.hintLabel.Size = new System.Drawing.Size(172, 31);
        this.hintLabel.TabIndex = 149;
        this.hintLabel.Text = "You can load multiple files";
        this.filePathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.filePathTextBox.Location = new System.Drawing.Point(62, 47);
        this.filePathTextBox.Name = "txtFilePath";
        this.filePathTextBox.ReadOnly = true;
        this.filePathTextBox.Size = new System.Drawing.Size(173, 22);
        this.filePathTextBox.TabIndex = 151;
        this.filePathTextBox.Text = "[Setting:Paths:LastOpenedDirectory]";
        this.selectAllCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.selectAllCheckBox.AutoSize = true;
        this.selectAllCheckBox.Location = new System.Drawing.Point(43, 141);
        this.selectAllCheckBox.Name = "chkSelectAll";
        this.selectAllCheckBox.Size = new System.Drawing.Size(55, 76);
        this.selectAllCheckBox.TabIndex = 41;
        this.selectAllCheckBox.Text = "Select\r\n    all";
        this.selectAllCheckBox.UseVisualStyleBackColor = true;
        this.selectAllCheckBox.CheckedChanged += new EventHandler(this.SelectAllCheckedChanged);
        this.selectedLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.selectedLabel.AutoSize = true;
        this.selectedLabel.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)60);
        this.selectedLabel.Location = new System.Drawing.Point(154, 155);
        this.selectedLabel.Name = "label5";
        this.selectedLabel.Size = new System.Drawing.Size(156, 30);
        this.selectedLabel.TabIndex = 157;
        this.selectedLabel.Text = "Count from 1 to";
        this.totalLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.totalLabel.AutoSize = true;
        this.totalLabel.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)60);
        this.totalLabel.Location = new System.Drawing.Point(158, 155);
        this.totalLabel.Name = "lblTotal";
        this.totalLabel.Size = new System.Drawing.Size(58, 30);
        this.totalLabel.TabIndex = 159;
        this.totalLabel.Text = "Total";
        this.AcceptButton = (IButtonControl)this.okButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(102, 103);
        this.Controls.Add((Control)this.totalLabel);
        this.Controls.Add((Control)this.selectedLabel);
        this.Controls.Add((Control)this.selectAllCheckBox);
        this.Controls.Add((Control)this.filePathTextBox);
        this.Controls.Add((Control)this.hintLabel);
        this.Controls.Add((Control)this.loadButton);
        this.Controls.Add((Control)this.okButton);
        this.Controls.Add((Control)this.cancelButton);
        this.Controls.Add((Control)this.splitContainer);
        this.Controls.Add((Control)this.bottomPanel);
        this.MinimumSize = new System.Drawing.Size(160, 161);
        this.Name = "MergeSQLUsed";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Merge SQL Used";
        this.Shown += new EventHandler(this.FormShown);
        ((ISupportInitialize)this.snippetsGrid).EndInit();
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)this.splitContainer).EndInit();
        this.splitContainer.ResumeLayout(false);
        this.descriptionPanel.ResumeLayout(false);
        this.snippetPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
