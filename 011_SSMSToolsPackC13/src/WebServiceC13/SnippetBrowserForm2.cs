/*
 * Lets the user pick an XML file of snippets and lists its entries in a grid, each with an Enabled
 * checkbox, then returns the checked entries as ConfigEntry objects. Loading fills a DataTable
 * that is the grid's data source and is also bound to the snippet and description text boxes, so
 * they follow the current row. Clicks on the first column, the Space key and the Check All box all
 * flip Enabled values and rewrite the "checked of total" label. Two flags keep these handlers from
 * undoing each other's work. Save and Close end the dialog with OK or Cancel, and
 * GetSelectedSnippets reads the checked rows from the same table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlSnippet;

#pragma warning disable 1591

public class SnippetBrowserForm2 : Form
{
    /// <summary>
    /// True only while a grid handler unchecks Check All, so cbAllEnabled_CheckedChanged skips its
    /// loop and leaves the row values as they are.
    /// </summary>
    private bool suppressCheckAll;
    /// <summary>
    /// Set after a Space toggle. The next click on the first column is then used up without
    /// toggling, and the flag is cleared.
    /// </summary>
    private bool skipNextCellClick;
    private IContainer components;
    private Panel pnlBottom;
    private DataGridView dgvSnippets;
    private SplitContainer splitContainer;
    private Button btnSave;
    private Button btnClose;
    private Button btnLoad;
    private Label lblFile;
    private TextBox txtFile;
    private RichTextBox txtValue;
    private CheckBox cbAllEnabled;
    private Label lblTotal;
    private Label lblEnabled;
    private RichTextBox txtDescription;
    private Panel pnlSnippet;
    private Label lblSnippet;
    private Panel pnlDescription;
    private Label lblDescription;
    private Panel pnlSeparator;

    public SnippetBrowserForm2()
    {
        InitializeComponent();
        pnlDescription.Visible = false;
        // The box is already unchecked after InitializeComponent, so this raises no CheckedChanged
        // and touches no rows.
        cbAllEnabled.Checked = false;
    }

    /// <summary>
    /// Any failure here (a missing file, bad XML, a snippet without prefix, name or enabled) throws
    /// before the grid is rebound, and btnBrowse_Click reports it.
    /// </summary>
    private void LoadSnippets(string fileName)
    {
        DataTable table = new DataTable();
        table.Columns.Add("Enabled", typeof(Boolean));
        table.Columns["Enabled"].DefaultValue = true;
        table.Columns.Add("Prefix", typeof(String));
        table.Columns["Prefix"].DefaultValue = "";
        table.Columns.Add("Active", typeof(Boolean));
        table.Columns["Active"].DefaultValue = true;
        table.Columns.Add("Snippet", typeof(String));
        table.Columns["Snippet"].DefaultValue = "";
        table.Columns.Add("Name", typeof(String));
        table.Columns["Name"].DefaultValue = "";
        table.Columns.Add("Description", typeof(String));
        table.Columns["Description"].DefaultValue = "";

        var existingSnippets = XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Elements("snippet");

        // Both lists are flattened across all snippet elements, so a prefix and a name line up by
        // position only when every existing snippet has exactly one of each.
        var existingPrefixes = existingSnippets.Elements("prefix").Select(element => element.Value.ToLower()).ToList();

        var existingNames = existingSnippets.Elements("name").Select(element => element.Value).ToList();

        foreach (XElement snippet in XDocument.Load(txtFile.Text).Root.Elements("snippet"))
        {
            var prefix = snippet.Element("prefix").Value;
            var name = snippet.Element("name").Value;
            if (name == "")
            {
                name = "<Snippet Name here>";
            }

            // bool.Parse accepts only "true" or "false" in any letter case. Any other text throws
            // a FormatException and stops the whole load.
            var enabled = bool.Parse(snippet.Element("enabled").Value);
            var description = "";
            var descriptionElement = snippet.Element("description");
            if (descriptionElement != null)
            {
                description = descriptionElement.Value;
            }

            // The match ignores case and takes the first hit. For example, file prefix "Sel"
            // matches stored "SEL" at index 2, so the Name column gets existingNames[2].
            var index = existingPrefixes.IndexOf(prefix.ToLower());
            if (index >= 0)
            {
                // Values follow the column order. Enabled is always true, Active takes the file's
                // enabled value, Snippet gets the name read from the file, and Name gets the
                // matched existing name.
                table.Rows.Add(true, prefix, enabled, name, existingNames[index], description);
            }
            else
            {
                table.Rows.Add(true, prefix, enabled, name, "", description);
            }
        }

        dgvSnippets.DataSource = table;
        dgvSnippets.Columns["Description"].Visible = false;
        dgvSnippets.Columns["Snippet"].Visible = false;
        dgvSnippets.Columns["Name"].Visible = false;
        dgvSnippets.Columns["Enabled"].HeaderText = "Enabled";
        dgvSnippets.Columns["Active"].HeaderText = "Active";
        dgvSnippets.Columns["Prefix"].HeaderText = "Snippet Prefix";
        dgvSnippets.Columns["Enabled"].SortMode = DataGridViewColumnSortMode.Automatic;
        dgvSnippets.Columns["Active"].SortMode = DataGridViewColumnSortMode.Automatic;
        dgvSnippets.Columns["Prefix"].SortMode = DataGridViewColumnSortMode.Automatic;
        dgvSnippets.Columns["Enabled"].Width = 50;
        dgvSnippets.Columns["Active"].Width = 50;
        dgvSnippets.Columns["Enabled"].Resizable = DataGridViewTriState.False;
        dgvSnippets.Columns["Active"].Resizable = DataGridViewTriState.False;
        dgvSnippets.Columns["Prefix"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        // Sorting reorders only the grid view. The DataTable keeps file order.
        dgvSnippets.Sort(dgvSnippets.Columns["Prefix"], ListSortDirection.Ascending);
        var rowCount = table.Rows.Count;
        var total = rowCount.ToString();
        // Bindings are cleared before being added again. Adding a second Text binding to the same
        // control would throw.
        txtValue.DataBindings.Clear();
        txtDescription.DataBindings.Clear();
        txtDescription.DataBindings.Add("Text", table, "Description");
        txtValue.DataBindings.Add("Text", table, "Snippet");
        // Every row starts enabled, so both numbers equal the row count.
        lblEnabled.Text = total + " of " + total;
    }

    internal IList<ConfigEntry> GetSelectedSnippets()
    {
        // Rows are read in table order, not in the grid's sorted order. Each ConfigEntry takes
        // Prefix, Snippet, Active and Description from a row whose Enabled is true.
        return (from row in (dgvSnippets.DataSource as DataTable).Rows.Cast<DataRow>()
                where Convert.ToBoolean(row["Enabled"])
                select new ConfigEntry(row["Prefix"].ToString(), row["Snippet"].ToString(), Convert.ToBoolean(row["Active"]), row["Description"].ToString())).ToList();
    }

    private void btnBrowse_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            dialog.Title = "Please select a file to load snippets from...";
            dialog.Filter = "XML files (*.xml)|*.xml";
            dialog.RestoreDirectory = false;
            dialog.Multiselect = false;

            // Cancelling leaves the path and the loaded grid unchanged.
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            txtFile.Text = dialog.FileName;
        }

        try
        {
            LoadSnippets(txtFile.Text);
        }
        catch (Exception ex)
        {
            // The error is shown with the form's title as the caption, and the previous grid
            // contents stay.
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void dgvSnippets_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        //toggle the grid valur if they click the checkbox column
        if ((e.RowIndex >= 0) && (e.ColumnIndex == 0))
        {
            if (skipNextCellClick)
            {
                skipNextCellClick = false;
            }
            else
            {
                DataGridView grid = sender as DataGridView;
                // Writing the cell value updates the bound DataRow, which the recount below then
                // reads.
                grid[0, e.RowIndex].Value = !Convert.ToBoolean(grid[0, e.RowIndex].Value);

                var rowCount = dgvSnippets.Rows.Count;
                var total = rowCount.ToString();
                var checkedCount = (from row in dgvSnippets.Rows.Cast<DataGridViewRow>()
                                    where Convert.ToBoolean(row.Cells["Enabled"].Value)
                                    select row).Count();

                var checkedText = checkedCount.ToString();
                // Any manual toggle makes Check All false. The flag stops that change from
                // clearing every row.
                suppressCheckAll = true;
                cbAllEnabled.Checked = false;
                suppressCheckAll = false;
                lblEnabled.Text = checkedText + " of " + total;
            }
        }
    }

    private void dgvSnippets_KeyUp(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            // With full-row selection several rows can be selected, and each of them is flipped on
            // its own.
            case Keys.Space:
                DataGridView grid = sender as DataGridView;
                if ((grid.SelectedRows != null) && (grid.SelectedRows.Count > 0))
                {
                    foreach (DataGridViewRow selectedRow in grid.SelectedRows)
                    {
                        var rowIndex = selectedRow.Index;
                        grid[0, rowIndex].Value = !Convert.ToBoolean(grid[0, rowIndex].Value);
                    }

                    var rowCount = dgvSnippets.Rows.Count;
                    var total = rowCount.ToString();
                    var checkedCount = (from row in dgvSnippets.Rows.Cast<DataGridViewRow>()
                                        where Convert.ToBoolean(row.Cells["Enabled"].Value)
                                        select row).Count();

                    var checkedText = checkedCount.ToString();
                    suppressCheckAll = true;
                    cbAllEnabled.Checked = false;
                    suppressCheckAll = false;
                    // The next click on the checkbox column is then ignored once.
                    skipNextCellClick = true;
                    lblEnabled.Text = checkedText + " of " + total;
                }

                break;
        }
    }

    private void cbAllEnabled_CheckedChanged(object sender, EventArgs e)
    {
        // Runs only for a user change of the box. It sets every row to the box's state, so the
        // count is either all or none.
        if (!suppressCheckAll)
        {
            var isChecked = cbAllEnabled.Checked;
            foreach (DataGridViewRow row in dgvSnippets.Rows)
            {
                dgvSnippets[0, row.Index].Value = isChecked;
            }

            var rowCount = dgvSnippets.Rows.Count;
            var total = rowCount.ToString();
            if (isChecked)
            {
                lblEnabled.Text = total + " of " + total;
            }
            else
            {
                lblEnabled.Text = "0 of " + total;
            }
        }
    }

    private void SnippetBrowserForm2_Shown(object sender, EventArgs e)
    {
        // With no current cell, no row looks selected when the dialog opens.
        dgvSnippets.CurrentCell = null;
        btnLoad.Focus();
    }

    private void dgvSnippets_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
        // The description panel stays hidden until a row with a non-null Description cell is
        // entered.
        if ((sender as DataGridView)["Description", e.RowIndex].Value == null)
        {
            pnlDescription.Visible = false;
        }
        else
        {
            pnlDescription.Visible = true;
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
    /// Besides the layout, this wires Load to btnBrowse_Click and hooks up the grid and form
    /// events. Save returns OK and Close returns Cancel through their DialogResult, and Enter
    /// triggers Save as the AcceptButton.
    /// </summary>
    private void InitializeComponent()
    {
        pnlBottom = new Panel();
        dgvSnippets = new DataGridView();
        splitContainer = new SplitContainer();
        pnlSnippet = new Panel();
        txtValue = new RichTextBox();
        lblSnippet = new Label();
        pnlDescription = new Panel();
        txtDescription = new RichTextBox();
        pnlSeparator = new Panel();
        lblDescription = new Label();
        btnSave = new Button();
        btnClose = new Button();
        btnLoad = new Button();
        lblFile = new Label();
        txtFile = new TextBox();
        cbAllEnabled = new CheckBox();
        lblTotal = new Label();
        lblEnabled = new Label();
        ((ISupportInitialize)(dgvSnippets)).BeginInit();
        ((ISupportInitialize)(splitContainer)).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        pnlSnippet.SuspendLayout();
        pnlDescription.SuspendLayout();
        SuspendLayout();
        // 
        // Panel1
        // 
        pnlBottom.BackColor = Color.FromArgb(0, 124,125);
        pnlBottom.Dock = DockStyle.Bottom;
        pnlBottom.Location = new Point(0, 126);
        pnlBottom.Margin = new Padding(2);
        pnlBottom.Name = "Panel1";
        pnlBottom.Size = new Size(99, 5);
        pnlBottom.TabIndex = 35;
        // 
        // datagridsnippets
        // 
        dgvSnippets.AllowUserToAddRows = false;
        dgvSnippets.AllowUserToDeleteRows = false;
        dgvSnippets.AllowUserToResizeColumns = false;
        dgvSnippets.AllowUserToResizeRows = false;
        dgvSnippets.BackgroundColor = Color.White;
        dgvSnippets.BorderStyle = BorderStyle.None;
        dgvSnippets.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgvSnippets.Dock = DockStyle.Fill;
        dgvSnippets.Location = new Point(0, 0);
        dgvSnippets.Name = "DataGridView";
        dgvSnippets.ReadOnly = true;
        dgvSnippets.RowHeadersVisible = false;
        dgvSnippets.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dgvSnippets.Size = new Size(159, 128);
        dgvSnippets.TabIndex = 129;

        dgvSnippets.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSnippets_CellClick);
        dgvSnippets.RowEnter += new DataGridViewCellEventHandler(this.dgvSnippets_RowEnter);
        dgvSnippets.KeyUp += new KeyEventHandler(dgvSnippets_KeyUp);
        // 
        // SplitContainer1
        // 
        splitContainer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        splitContainer.BorderStyle = BorderStyle.FixedSingle;
        splitContainer.Location = new Point(44, 130);
        splitContainer.Name = "SplitContainer1";
        // 
        // SplitContainer1.Panel1
        // 
        splitContainer.Panel1.Controls.Add(dgvSnippets);
        // 
        // SplitContainer1.Panel2
        // 
        splitContainer.Panel2.Controls.Add(pnlSnippet);
        splitContainer.Panel2.Controls.Add(pnlDescription);
        splitContainer.Size = new Size(61, 131);
        splitContainer.SplitterDistance = 160;
        splitContainer.TabIndex = 114;
        // 
        // Panel3
        // 
        pnlSnippet.Controls.Add(txtValue);
        pnlSnippet.Controls.Add(lblSnippet);
        pnlSnippet.Dock = DockStyle.Fill;
        pnlSnippet.Location = new Point(0, 0);
        pnlSnippet.Name = "Panel3";
        pnlSnippet.Size = new Size(161, 162);
        pnlSnippet.TabIndex = 163;
        // 
        // txtValue
        // 
        txtValue.BorderStyle = BorderStyle.None;
        txtValue.Dock = DockStyle.Fill;
        txtValue.Location = new Point(0, 19);
        txtValue.Name = "txtValue";
        txtValue.Size = new Size(161, 164);
        txtValue.TabIndex = 0;
        txtValue.Text = "";
        // 
        // lblSnippet
        // 
        lblSnippet.Dock = DockStyle.Top;
        lblSnippet.Location = new Point(0, 0);
        lblSnippet.Name = "lblSnippet";
        lblSnippet.Size = new Size(161, 19);
        lblSnippet.TabIndex = 165;
        lblSnippet.Text = "Snippet";
        lblSnippet.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // Panel4
        // 
        pnlDescription.Controls.Add(txtDescription);
        pnlDescription.Controls.Add(lblDescription);
        pnlDescription.Controls.Add(pnlSeparator);
        pnlDescription.Dock = DockStyle.Bottom;
        pnlDescription.Location = new Point(0, 162);
        pnlDescription.Name = "Panel4";
        pnlDescription.Size = new Size(161, 166);
        pnlDescription.TabIndex = 167;
        // 
        // txtDescription
        // 
        txtDescription.BackColor = SystemColors.Window;
        txtDescription.BorderStyle = BorderStyle.None;
        txtDescription.Dock = DockStyle.Fill;
        txtDescription.Location = new Point(0, 53);
        txtDescription.Name = "txtDescription";
        txtDescription.ReadOnly = true;
        txtDescription.Size = new Size(161, 168);
        txtDescription.TabIndex = 1;
        txtDescription.Text = "";
        // 
        // Panel5
        // 
        pnlSeparator.BackColor = Color.Black;
        pnlSeparator.Dock = DockStyle.Top;
        pnlSeparator.Location = new Point(0, 0);
        pnlSeparator.Name = "Panel5";
        pnlSeparator.Size = new Size(161, 1);
        pnlSeparator.TabIndex = 167;
        // 
        // lblDescription
        // 
        lblDescription.Dock = DockStyle.Top;
        lblDescription.Location = new Point(0, 1);
        lblDescription.Name = "lblDescription";
        lblDescription.Size = new Size(161, 19);
        lblDescription.TabIndex = 165;
        lblDescription.Text = "Description";
        lblDescription.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // btnSave
        // 
        btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnSave.BackColor = SystemColors.Control;
        btnSave.DialogResult = DialogResult.OK;
        btnSave.FlatAppearance.BorderColor = Color.Black;
        btnSave.Font = new Font("Microsoft Sans Serif", 7.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        btnSave.ForeColor = SystemColors.ControlText;
        btnSave.Location = new Point(137, 138);
        btnSave.Margin = new Padding(2);
        btnSave.Name = "btnSave";
        btnSave.Size = new Size(55, 60);
        btnSave.TabIndex = 139;
        btnSave.Text = "Save";
        btnSave.UseVisualStyleBackColor = false;
        // 
        // btnClose
        // 
        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnClose.BackColor = SystemColors.Control;
        btnClose.DialogResult = DialogResult.Cancel;
        btnClose.FlatAppearance.BorderColor = Color.Black;
        btnClose.Font = new Font("Microsoft Sans Serif", 7.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        btnClose.ForeColor = SystemColors.ControlText;
        btnClose.Location = new Point(140, 138);
        btnClose.Margin = new Padding(2);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(55, 60);
        btnClose.TabIndex = 141;
        btnClose.Text = "Close";
        btnClose.UseVisualStyleBackColor = false;
        // 
        // btnLoad
        // 
        btnLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnLoad.BackColor = SystemColors.Control;
        btnLoad.FlatAppearance.BorderColor = Color.Black;
        btnLoad.Font = new Font("Microsoft Sans Serif", 7.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        btnLoad.ForeColor = SystemColors.ControlText;
        btnLoad.Location = new Point(169, 77);
        btnLoad.Margin = new Padding(2);
        btnLoad.Name = "btnLoad";
        btnLoad.Size = new Size(143, 39);
        btnLoad.TabIndex = 144;
        btnLoad.Text = "Load";
        btnLoad.UseVisualStyleBackColor = false;
        btnLoad.Click += new EventHandler(btnBrowse_Click);
        // 
        // Label3
        // 
        lblFile.AutoSize = true;
        lblFile.Location = new Point(49, 24);
        lblFile.Name = "Label3";
        lblFile.Size = new Size(170, 28);
        lblFile.TabIndex = 146;
        lblFile.Text = "File Containing Snippet Prefix " + 
"List";
        // 
        // txtFile
        // 
        txtFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtFile.Location = new Point(59, 44);
        txtFile.Name = "txtFile";
        txtFile.ReadOnly = true;
        txtFile.Size = new Size(171, 19);
        txtFile.TabIndex = 148;
        txtFile.Text = @"C:\Users\jdoe\Documents\Visual Studio 2015\Other\SSMSToolsSQLSnippets.xml";
        // 
        // cbDebug
        // 
        cbAllEnabled.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        cbAllEnabled.AutoSize = true;
        cbAllEnabled.Location = new Point(40, 138);
        cbAllEnabled.Name = "cbDebug";
        cbAllEnabled.Size = new Size(52, 73);
        cbAllEnabled.TabIndex = 38;
        cbAllEnabled.Text = "Check All";
        cbAllEnabled.UseVisualStyleBackColor = true;
        cbAllEnabled.CheckedChanged += new EventHandler(cbAllEnabled_CheckedChanged);
        // 
        // Label5
        // 
        lblTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblTotal.AutoSize = true;
        lblTotal.Font = new Font("Microsoft Sans Serif", 9.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        lblTotal.Location = new Point(151, 152);
        lblTotal.Name = "Label5";
        lblTotal.Size = new Size(153, 27);
        lblTotal.TabIndex = 154;
        lblTotal.Text = "Total Loaded: 0";
        // 
        // lblEnabled
        // 
        lblEnabled.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lblEnabled.AutoSize = true;
        lblEnabled.Font = new Font("Microsoft Sans Serif", 9.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        lblEnabled.Location = new Point(155, 152);
        lblEnabled.Name = "lblEnabled";
        lblEnabled.Size = new Size(55, 27);
        lblEnabled.TabIndex = 156;
        lblEnabled.Text = "0 of 0";
        // 
        // frmSnippetPrefixes
        // 
        AcceptButton = btnSave;
        AutoScaleDimensions = new SizeF(7.0F, 8.0F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(99, 100);
        Controls.Add(lblEnabled);
        Controls.Add(lblTotal);
        Controls.Add(cbAllEnabled);
        Controls.Add(txtFile);
        Controls.Add(lblFile);
        Controls.Add(btnLoad);
        Controls.Add(btnSave);
        Controls.Add(btnClose);
        Controls.Add(splitContainer);
        Controls.Add(pnlBottom);
        MinimumSize = new Size(157, 158);
        Name = "frmSnippetPrefixes";
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "SSMSTools Snippet Prefix List";
        Shown += new EventHandler(SnippetBrowserForm2_Shown);
        ((ISupportInitialize)dgvSnippets).EndInit();
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        pnlSnippet.ResumeLayout(false);
        pnlDescription.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();

    }
}


#pragma warning restore 1591
