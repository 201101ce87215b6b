/*
 * Shows a dialog where the user picks an XML snippet file, lists each snippet in a grid with an
 * Include flag, and hands back the included ones as TraceableRecord items. Browsing calls
 * LoadFile, which builds a DataTable and marks shortcuts already present in SqlSnippetSettings. It
 * also binds both text boxes to the same table, so they follow the grid's current row. Cell
 * clicks, the Space key and the Select All box each rewrite the Include column and the "x of y"
 * label, and two flag fields stop these handlers from undoing one another. GetSelectedSnippets
 * reads the Include flags back from the bound table.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Linq;
using System.Windows.Forms;


// ReSharper disable CheckNamespace

public class SnippetImportForm : Form
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Set while the grid handlers uncheck chkSelectToggle, so chkSelectToggle_CheckedChanged
    /// returns at once instead of rewriting every row's Include value.
    /// </summary>
    private bool sUpdatingToggle;
    /// <summary>
    /// Set by a Space key-up in the grid and cleared by the next click on an Include cell, which is
    /// then ignored once.
    /// </summary>
    private bool sSkipNextClick;
    private System.ComponentModel.IContainer components;
    private Panel panBottom;
    private DataGridView dgChildFiles;
    private SplitContainer splContainer;
    private Button btnOK;
    private Button btnCancel;
    private Button btnFileBrowse;
    private Label lblSourceFile;
    private TextBox txtSourceFile;
    private RichTextBox rtbSnippetText;
    private CheckBox chkSelectToggle;
    private Label lblSelected;
    private Label lblSelectedFile;
    private RichTextBox rtbExistingText;
    private Panel panSnippet;
    private Label lblSnippetText;
    private Panel panInformation;
    private Label lblExistingText;
    private Panel panSpacer;

    public SnippetImportForm()
    {
        InitializeComponent();
        // This raises CheckedChanged while the grid is still empty, so the loop does nothing and
        // the label reads 0 of 0.
        chkSelectToggle.Checked = true;
        panInformation.Visible = false;
    }

    /// <summary>
    /// Builds the grid's table from the snippet file. An exception from loading, or from a node
    /// with fewer than three children, reaches btnFileBrowse_Click before DataSource is replaced,
    /// so the previous list stays shown.
    /// </summary>
    private void LoadFile(string fileLocation)
    {

        DataTable lCodeSnippets = new DataTable();
        lCodeSnippets.Columns.Add("Include", typeof(bool));
        lCodeSnippets.Columns.Add("Shortcut", typeof(string));
        lCodeSnippets.Columns.Add("Enabled", typeof(bool));
        lCodeSnippets.Columns.Add("Text", typeof(string));
        lCodeSnippets.Columns.Add("ExistingText", typeof(string));

        lCodeSnippets.Columns["Include"].DefaultValue = true;
        lCodeSnippets.Columns["Shortcut"].DefaultValue = "";
        lCodeSnippets.Columns["Enabled"].DefaultValue = true;
        lCodeSnippets.Columns["Text"].DefaultValue = "";
        lCodeSnippets.Columns["ExistingText"].DefaultValue = "";

        // Shortcuts are lower-cased so matching ignores case. The match index is reused into
        // SqlSnippetText, so the two settings lists must stay in the same order. Example: with
        // stored shortcuts sel and Ins, an imported INS matches index 1 and shows
        // SqlSnippetText[1].
        var lcurrentSQLCommands = SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.GetInstance().SqlSnippetShortCut.OfType<string>().Select(a => a.ToLower()).ToList();
        var lxdoc = new System.Xml.XmlDocument();
        // A null resolver keeps XmlDocument from fetching external DTDs or entities that the file
        // references.
        lxdoc.XmlResolver = null;
        lxdoc.Load(txtSourceFile.Text);

        foreach (System.Xml.XmlNode node in lxdoc.DocumentElement.ChildNodes)
        {
            // Each snippet element is read by position only: first child is the shortcut, second
            // the text, third the enabled flag. Element names are not checked.
            string lShortCut = node.ChildNodes[0].InnerText;
            string lText = node.ChildNodes[1].InnerText;
            string lEnabled = node.ChildNodes[2].InnerText;

            int existingEntryIndex = lcurrentSQLCommands.IndexOf(lShortCut.ToLower());

            if (existingEntryIndex >= 0)
            {
                lCodeSnippets.Rows.Add(true, lShortCut, lEnabled, lText, SSMSToolsPackFeatures.SqlSnippet.SqlSnippetSettings.GetInstance().SqlSnippetText[existingEntryIndex]);
            }
            else
            {
                lCodeSnippets.Rows.Add(true, lShortCut, lEnabled, lText, "");
            }

        }

        dgChildFiles.DataSource = lCodeSnippets;

        dgChildFiles.Columns["Include"].HeaderText = @"Include";
        dgChildFiles.Columns["Include"].SortMode = DataGridViewColumnSortMode.Automatic;
        dgChildFiles.Columns["Include"].Resizable = DataGridViewTriState.False;
        dgChildFiles.Columns["Include"].Width = 50;

        dgChildFiles.Columns["Shortcut"].HeaderText = @"Snippet Shortcut";
        dgChildFiles.Columns["Shortcut"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dgChildFiles.Columns["Shortcut"].SortMode = DataGridViewColumnSortMode.Automatic;
        // Sorting changes only the grid's display order; GetSelectedSnippets walks the table rows
        // in file order.
        dgChildFiles.Sort(dgChildFiles.Columns["Shortcut"], System.ComponentModel.ListSortDirection.Ascending);

        dgChildFiles.Columns["Enabled"].HeaderText = @"Is Enabled";
        dgChildFiles.Columns["Enabled"].SortMode = DataGridViewColumnSortMode.Automatic;
        dgChildFiles.Columns["Enabled"].Resizable = DataGridViewTriState.False;
        dgChildFiles.Columns["Enabled"].Width = 55;

        dgChildFiles.Columns["Text"].Visible = false;
        dgChildFiles.Columns["ExistingText"].Visible = false;

        // Binding to the same DataTable as the grid shares its CurrencyManager on this form, so
        // each box shows the grid's current row. Clearing first avoids adding a second binding to
        // Text when another file is loaded.
        rtbSnippetText.DataBindings.Clear();
        rtbSnippetText.DataBindings.Add("Text", lCodeSnippets, "Text");

        rtbExistingText.DataBindings.Clear();
        rtbExistingText.DataBindings.Add("Text", lCodeSnippets, "ExistingText");

        // Every row starts with Include true, so the label shows all of all, e.g. 7 of 7.
        string lIncludeCount = lCodeSnippets.Rows.Count.ToString();
        lblSelectedFile.Text = string.Concat(lIncludeCount, " of ", lIncludeCount);
    }

    /// <summary>
    /// Gets the snippets marked for import.
    /// </summary>
    internal System.Collections.Generic.IList<TraceableRecord> GetSelectedSnippets()
    {

        // This casts the grid's DataSource, so a file must already be loaded; until then
        // DataSource is null. Enabled is passed on as its string form in Tag.
        IList<TraceableRecord> lCodeSnippets = (from DataRow node in ((DataTable)dgChildFiles.DataSource).Rows where Convert.ToBoolean(node["Include"]) select new TraceableRecord
            {
                Tag = node["Enabled"].ToString(),
                Key = node["Shortcut"].ToString(),
                Value = node["Text"].ToString()
            }).ToList();

        return lCodeSnippets;

    }

    private void btnFileBrowse_Click(object sender, EventArgs e)
    {

        using (OpenFileDialog loofldFile = new OpenFileDialog())
        {
            loofldFile.Title = "Open Code Snippet File";
            loofldFile.RestoreDirectory = false;
            loofldFile.Multiselect = false;
            loofldFile.Filter = "C# Code Snippet Files (*.snippet;*.snp)|*.snippet;*.snp";

            if (loofldFile.ShowDialog() != DialogResult.OK)
                return;

            txtSourceFile.Text = loofldFile.FileName;
        }
        try
        {
            LoadFile(txtSourceFile.Text);
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, "The selected file could not be read as a snippet file.\r\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void dgChildFiles_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        // RowIndex -1 is the header row, and only column 0, Include, toggles. The grid is
        // ReadOnly, so this handler is what flips the checkbox.
        if (e.RowIndex < 0 || e.ColumnIndex != 0)
            return;

        if (sSkipNextClick)
        {
            sSkipNextClick = false;
            return;
        }

        var loDG = (DataGridView)sender;
        loDG[0, e.RowIndex].Value = !Convert.ToBoolean(loDG[0, e.RowIndex].Value);

        int lIncludeCount = dgChildFiles.Rows.Count;
        string lIncludeCountText = lIncludeCount.ToString();

        // The count comes from scanning every row, e.g. 3 ticked out of 5 rows gives 3 of 5.
        int lchkCount = dgChildFiles.Rows.Cast<DataGridViewRow>().Where(a => Convert.ToBoolean(a.Cells["Include"].Value)).Count();
        lblSelectedFile.Text = string.Concat((lchkCount).ToString(), " of ", lIncludeCountText);

        // Unchecking Select All under the flag leaves the rows as they are; without the flag,
        // CheckedChanged would clear every Include.
        sUpdatingToggle = true;
        chkSelectToggle.Checked = false;
        sUpdatingToggle = false;

    }

    private void dgChildFiles_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode != Keys.Space)
            return;

        var loDG = (DataGridView)sender;
        if (loDG.SelectedRows == null || loDG.SelectedRows.Count == 0)
            return;

        // Each selected row flips on its own, so a mixed selection stays mixed, only inverted.
        foreach (DataGridViewRow lRow in loDG.SelectedRows)
        {
            var lRowIndex = lRow.Index;
            loDG[0, lRowIndex].Value = !Convert.ToBoolean(loDG[0, lRowIndex].Value);
        }

        int lIncludeCount = dgChildFiles.Rows.Count;
        string lIncludeCountText = lIncludeCount.ToString();

        int lchkCount = dgChildFiles.Rows.Cast<DataGridViewRow>().Where(a => Convert.ToBoolean(a.Cells["Include"].Value)).Count();
        lblSelectedFile.Text = string.Concat(lchkCount.ToString(), " of ", lIncludeCountText);

        sUpdatingToggle = true;
        chkSelectToggle.Checked = false;
        sUpdatingToggle = false;
        sSkipNextClick = true;

    }

    /// <summary>
    /// Sets every row's Include to the box's state. The label is written directly as either the
    /// full row count or 0 of it, without recounting.
    /// </summary>
    private void chkSelectToggle_CheckedChanged(object sender, EventArgs e)
    {

        if (sUpdatingToggle)
            return;

        bool lBool = chkSelectToggle.Checked;

        foreach (DataGridViewRow lDataGridViewRow in dgChildFiles.Rows)
        {
            dgChildFiles[0, lDataGridViewRow.Index].Value = lBool;
        }

        int lIncludeCount = dgChildFiles.Rows.Count;
        string lIncludeCountText = lIncludeCount.ToString();

        if (lBool)
            lblSelectedFile.Text = string.Concat(lIncludeCountText, " of ", lIncludeCountText);
        else
            lblSelectedFile.Text = string.Concat("0 of ", lIncludeCountText);
    }

    private void SnippetImportForm_Shown(object sender, EventArgs e)
    {
        // Clearing the current cell means no row is selected when the dialog opens.
        dgChildFiles.CurrentCell = null;
        btnFileBrowse.Focus();
    }

    private void dgChildFiles_RowEnter(object sender, DataGridViewCellEventArgs e)
    {

        // Shows the existing-text panel whenever the entered row's ExistingText cell is not null.
        if (((DataGridView)sender)["ExistingText", e.RowIndex].Value != null)
        {

            panInformation.Visible = true;
        }
        else
            panInformation.Visible = false;

    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The grid is ReadOnly, and txtSourceFile is filled only by the browse
    /// dialog. btnOK and btnCancel carry DialogResult values, so either button closes the dialog
    /// with its result, and btnOK as AcceptButton also answers Enter.
    /// </summary>
    private void InitializeComponent()
    {
        this.panBottom = new System.Windows.Forms.Panel();
        this.dgChildFiles = new System.Windows.Forms.DataGridView();
        this.splContainer = new System.Windows.Forms.SplitContainer();
        this.panSnippet = new System.Windows.Forms.Panel();
        this.rtbSnippetText = new System.Windows.Forms.RichTextBox();
        this.lblSnippetText = new System.Windows.Forms.Label();
        this.panInformation = new System.Windows.Forms.Panel();
        this.rtbExistingText = new System.Windows.Forms.RichTextBox();
        this.panSpacer = new System.Windows.Forms.Panel();
        this.lblExistingText = new System.Windows.Forms.Label();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnFileBrowse = new System.Windows.Forms.Button();
        this.lblSourceFile = new System.Windows.Forms.Label();
        this.txtSourceFile = new System.Windows.Forms.TextBox();
        this.chkSelectToggle = new System.Windows.Forms.CheckBox();
        this.lblSelected = new System.Windows.Forms.Label();
        this.lblSelectedFile = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.dgChildFiles)).BeginInit();
        this.splContainer.Panel1.SuspendLayout();
        this.splContainer.Panel2.SuspendLayout();
        this.splContainer.SuspendLayout();
        this.panSnippet.SuspendLayout();
        this.panInformation.SuspendLayout();
        this.SuspendLayout();
        // 
        // panBottom
        // 
        this.panBottom.BackColor = System.Drawing.Color.FromArgb(0, 102, 153);
        this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panBottom.Location = new System.Drawing.Point(0, 436);
        this.panBottom.Margin = new System.Windows.Forms.Padding(2);
        this.panBottom.Name = "panBottom";
        this.panBottom.Size = new System.Drawing.Size(624, 5);
        this.panBottom.TabIndex = 14;
        // 
        // dgChildFiles
        // 
        this.dgChildFiles.AllowUserToAddRows = false;
        this.dgChildFiles.AllowUserToDeleteRows = false;
        this.dgChildFiles.AllowUserToResizeColumns = false;
        this.dgChildFiles.AllowUserToResizeRows = false;
        this.dgChildFiles.BackgroundColor = System.Drawing.Color.White;
        this.dgChildFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.dgChildFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgChildFiles.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgChildFiles.Location = new System.Drawing.Point(0, 0);
        this.dgChildFiles.Name = "dgChildFiles";
        this.dgChildFiles.ReadOnly = true;
        this.dgChildFiles.RowHeadersVisible = false;
        this.dgChildFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgChildFiles.Size = new System.Drawing.Size(238, 338);
        this.dgChildFiles.TabIndex = 6;
        this.dgChildFiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgChildFiles_CellClick);
        this.dgChildFiles.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgChildFiles_RowEnter);
        this.dgChildFiles.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgChildFiles_KeyUp);
        // 
        // splContainer
        // 
        this.splContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.splContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.splContainer.Location = new System.Drawing.Point(12, 45);
        this.splContainer.Name = "splContainer";
        // 
        // splContainer.Panel1
        // 
        this.splContainer.Panel1.Controls.Add(this.dgChildFiles);
        // 
        // splContainer.Panel2
        // 
        this.splContainer.Panel2.Controls.Add(this.panSnippet);
        this.splContainer.Panel2.Controls.Add(this.panInformation);
        this.splContainer.Size = new System.Drawing.Size(600, 340);
        this.splContainer.SplitterDistance = 240;
        this.splContainer.TabIndex = 7;
        // 
        // panSnippet
        // 
        this.panSnippet.Controls.Add(this.rtbSnippetText);
        this.panSnippet.Controls.Add(this.lblSnippetText);
        this.panSnippet.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panSnippet.Location = new System.Drawing.Point(0, 0);
        this.panSnippet.Name = "panSnippet";
        this.panSnippet.Size = new System.Drawing.Size(354, 170);
        this.panSnippet.TabIndex = 2;
        // 
        // rtbSnippetText
        // 
        this.rtbSnippetText.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.rtbSnippetText.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rtbSnippetText.Location = new System.Drawing.Point(0, 20);
        this.rtbSnippetText.Name = "rtbSnippetText";
        this.rtbSnippetText.Size = new System.Drawing.Size(354, 150);
        this.rtbSnippetText.TabIndex = 0;
        this.rtbSnippetText.Text = "";
        // 
        // lblSnippetText
        // 
        this.lblSnippetText.Dock = System.Windows.Forms.DockStyle.Top;
        this.lblSnippetText.Location = new System.Drawing.Point(0, 0);
        this.lblSnippetText.Name = "lblSnippetText";
        this.lblSnippetText.Size = new System.Drawing.Size(354, 20);
        this.lblSnippetText.TabIndex = 3;
        this.lblSnippetText.Text = "Snippet Text";
        this.lblSnippetText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // panInformation
        // 
        this.panInformation.Controls.Add(this.rtbExistingText);
        this.panInformation.Controls.Add(this.panSpacer);
        this.panInformation.Controls.Add(this.lblExistingText);
        this.panInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panInformation.Location = new System.Drawing.Point(0, 170);
        this.panInformation.Name = "panInformation";
        this.panInformation.Size = new System.Drawing.Size(354, 168);
        this.panInformation.TabIndex = 4;
        // 
        // rtbExistingText
        // 
        this.rtbExistingText.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.rtbExistingText.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rtbExistingText.Location = new System.Drawing.Point(0, 22);
        this.rtbExistingText.Name = "rtbExistingText";
        this.rtbExistingText.ReadOnly = true;
        this.rtbExistingText.Size = new System.Drawing.Size(354, 146);
        this.rtbExistingText.TabIndex = 1;
        this.rtbExistingText.Text = "";
        // 
        // panSpacer
        // 
        this.panSpacer.BackColor = System.Drawing.SystemColors.Window;
        this.panSpacer.Dock = System.Windows.Forms.DockStyle.Top;
        this.panSpacer.Location = new System.Drawing.Point(0, 20);
        this.panSpacer.Name = "panSpacer";
        this.panSpacer.Size = new System.Drawing.Size(354, 2);
        this.panSpacer.TabIndex = 4;
        // 
        // lblExistingText
        // 
        this.lblExistingText.Dock = System.Windows.Forms.DockStyle.Top;
        this.lblExistingText.Location = new System.Drawing.Point(0, 0);
        this.lblExistingText.Name = "lblExistingText";
        this.lblExistingText.Size = new System.Drawing.Size(354, 20);
        this.lblExistingText.TabIndex = 3;
        this.lblExistingText.Text = "Existing Snippet Text";
        this.lblExistingText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // btnOK
        // 
        this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOK.BackColor = System.Drawing.SystemColors.Control;
        this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btnOK.Location = new System.Drawing.Point(456, 396);
        this.btnOK.Margin = new System.Windows.Forms.Padding(2);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(75, 23);
        this.btnOK.TabIndex = 12;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = false;
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btnCancel.Location = new System.Drawing.Point(537, 396);
        this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 13;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = false;
        // 
        // btnFileBrowse
        // 
        this.btnFileBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btnFileBrowse.BackColor = System.Drawing.SystemColors.Control;
        this.btnFileBrowse.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.btnFileBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.btnFileBrowse.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btnFileBrowse.Location = new System.Drawing.Point(525, 11);
        this.btnFileBrowse.Margin = new System.Windows.Forms.Padding(2);
        this.btnFileBrowse.Name = "btnFileBrowse";
        this.btnFileBrowse.Size = new System.Drawing.Size(87, 22);
        this.btnFileBrowse.TabIndex = 2;
        this.btnFileBrowse.Text = "Browse...";
        this.btnFileBrowse.UseVisualStyleBackColor = false;
        this.btnFileBrowse.Click += new System.EventHandler(this.btnFileBrowse_Click);
        // 
        // lblSourceFile
        // 
        this.lblSourceFile.AutoSize = true;
        this.lblSourceFile.Location = new System.Drawing.Point(9, 15);
        this.lblSourceFile.Name = "lblSourceFile";
        this.lblSourceFile.Size = new System.Drawing.Size(63, 13);
        this.lblSourceFile.TabIndex = 0;
        this.lblSourceFile.Text = "Source File:";
        // 
        // txtSourceFile
        // 
        this.txtSourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.txtSourceFile.Location = new System.Drawing.Point(78, 12);
        this.txtSourceFile.Name = "txtSourceFile";
        this.txtSourceFile.ReadOnly = true;
        this.txtSourceFile.Size = new System.Drawing.Size(441, 20);
        this.txtSourceFile.TabIndex = 1;
        this.txtSourceFile.Text = "Select a file to import";
        // 
        // chkSelectToggle
        // 
        this.chkSelectToggle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.chkSelectToggle.AutoSize = true;
        this.chkSelectToggle.Location = new System.Drawing.Point(32, 396);
        this.chkSelectToggle.Name = "chkSelectToggle";
        this.chkSelectToggle.Size = new System.Drawing.Size(70, 17);
        this.chkSelectToggle.TabIndex = 9;
        this.chkSelectToggle.Text = "Select All";
        this.chkSelectToggle.UseVisualStyleBackColor = true;
        this.chkSelectToggle.CheckedChanged += new System.EventHandler(this.chkSelectToggle_CheckedChanged);
        // 
        // lblSelected
        // 
        this.lblSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lblSelected.AutoSize = true;
        this.lblSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblSelected.Location = new System.Drawing.Point(120, 397);
        this.lblSelected.Name = "lblSelected";
        this.lblSelected.Size = new System.Drawing.Size(62, 16);
        this.lblSelected.TabIndex = 10;
        this.lblSelected.Text = "Selected:";
        // 
        // lblSelectedFile
        // 
        this.lblSelectedFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.lblSelectedFile.AutoSize = true;
        this.lblSelectedFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblSelectedFile.Location = new System.Drawing.Point(186, 397);
        this.lblSelectedFile.Name = "lblSelectedFile";
        this.lblSelectedFile.Size = new System.Drawing.Size(75, 16);
        this.lblSelectedFile.TabIndex = 11;
        this.lblSelectedFile.Text = "0 of 0";
        // 
        // SnippetImportForm
        // 
        this.AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(624, 441);
        this.Controls.Add(this.lblSelectedFile);
        this.Controls.Add(this.lblSelected);
        this.Controls.Add(this.chkSelectToggle);
        this.Controls.Add(this.txtSourceFile);
        this.Controls.Add(this.lblSourceFile);
        this.Controls.Add(this.btnFileBrowse);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.splContainer);
        this.Controls.Add(this.panBottom);
        this.MinimumSize = new System.Drawing.Size(500, 400);
        this.Name = "SnippetImportForm";
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Import SQL Snippets";
        this.Shown += new System.EventHandler(this.SnippetImportForm_Shown);
        ((System.ComponentModel.ISupportInitialize)(this.dgChildFiles)).EndInit();
        this.splContainer.Panel1.ResumeLayout(false);
        this.splContainer.Panel2.ResumeLayout(false);
        this.splContainer.ResumeLayout(false);
        this.panSnippet.ResumeLayout(false);
        this.panInformation.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
