/*
 * Lets the user pick an XML snippets file, shows its snippet entries in a grid with a leading
 * check column, and returns the checked rows as ProfileOptions. A Browse click writes the chosen
 * path into the read-only path box and calls LoadSnippets. LoadSnippets builds a DataTable,
 * matches each entry by case-insensitive name against snippets already in SqlSnippetSettings to
 * fill a hidden context column, then binds the grid and two rich text boxes. The click, key and
 * select-all handlers toggle the check column and rewrite the count label, coordinating through
 * two shared flags. Callers read GetCheckedSnippets once the dialog closes.
 */
using SSMSToolsPackFeatures.SqlSnippet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

public class SnippetBrowserForm : Form
{
    /// <summary>
    /// Set only around code that unchecks selectAll, so SelectAll_CheckedChanged returns early
    /// instead of writing false into every row.
    /// </summary>
    private bool suppressSelectAll;
    /// <summary>
    /// Set by KeyUp; the next CellClick on column 0 clears it and returns without toggling, so that
    /// click is ignored once.
    /// </summary>
    private bool skipNextCellClick;
    private IContainer components;
    private Panel spacerPanel;
    private DataGridView snippetsPicker;
    private SplitContainer splitContainer;
    private Button okButton;
    private Button cancelButton;
    private Button browseButton;
    private Label sqlSnippetsLabel;
    private TextBox sqlSnippets;
    private RichTextBox snippetText;
    private CheckBox selectAll;
    private Label totalSelected;
    private Label totalResult;
    private RichTextBox snippetContext;
    private Panel snippetTextPanel;
    private Label snippetTextLabel;
    private Panel contextPanel;
    private Label contextLabel;
    private Panel line;

    public SnippetBrowserForm()
    {
        InitializeComponent();
        // This raises SelectAll_CheckedChanged before any table is bound; with zero rows it only
        // writes a count label whose total is "0".
        selectAll.Checked = true;
        contextPanel.Visible = false;
    }

    private void LoadSnippets(string filePath)
    {
        DataTable snippets = new DataTable();
        snippets.Columns.Add(StringTable.fi(2838), typeof(bool));
        snippets.Columns.Add(StringTable.fi(2821), typeof(string));
        snippets.Columns.Add(StringTable.fi(2869), typeof(bool));
        snippets.Columns.Add(StringTable.fi(2900), typeof(string));
        snippets.Columns.Add(StringTable.fi(2924), typeof(string));
        snippets.Columns.Add(StringTable.fi(2847), typeof(string));
        snippets.Columns[StringTable.fi(2838)].DefaultValue = true;
        snippets.Columns[StringTable.fi(2821)].DefaultValue = "";
        snippets.Columns[StringTable.fi(2869)].DefaultValue = true;
        snippets.Columns[StringTable.fi(2900)].DefaultValue = "";
        snippets.Columns[StringTable.fi(2924)].DefaultValue = "";
        snippets.Columns[StringTable.fi(2847)].DefaultValue = "";

        // Names are lowercased for case-insensitive matching. The names and texts lists line up by
        // index only if each existing snippet has exactly one name and one text element.
        IEnumerable<XElement> existingSnippets = XDocument.Parse(SqlSnippetSettings.Instance().SqlSnippets).Root.Elements(StringTable.fi(2878));
        List<string> existingNames = existingSnippets.Elements(StringTable.fi(1222)).Select(element => element.Value.ToLower()).ToList();
        List<string> existingTexts = existingSnippets.Elements(StringTable.fi(1238)).Select(element => element.Value).ToList();

        // DTDs are ignored, no resolver is used and whitespace is skipped; the reader opens the
        // path held in the sqlSnippets box.
        XmlReaderSettings readerSettings = new XmlReaderSettings();
        readerSettings.DtdProcessing = DtdProcessing.Ignore;
        readerSettings.XmlResolver = null;
        readerSettings.IgnoreWhitespace = true;
        XDocument snippetsDocument;
        using (XmlReader reader = XmlReader.Create(sqlSnippets.Text, readerSettings))
        {
            snippetsDocument = XDocument.Load(reader);
        }

        foreach (XElement snippet in snippetsDocument.Root.Elements(StringTable.fi(2878)))
        {
            // A missing name or text element, or an enabled value bool.Parse rejects, throws here.
            // The grid keeps its old table because DataSource is assigned only after this loop.
            string name = snippet.Element(StringTable.fi(1222)).Value;
            string text = snippet.Element(StringTable.fi(1238)).Value;
            // An empty text is replaced by a fixed placeholder from StringTable.
            if (text == "")
            {
                text = StringTable.fi(1242);
            }
            bool enabled = bool.Parse(snippet.Element(StringTable.fi(1264)).Value);
            string description = "";
            // The description element is optional; when it is absent the description stays "".
            XElement descriptionElement = snippet.Element(StringTable.fi(1154));
            if (descriptionElement != null)
            {
                description = descriptionElement.Value;
            }
            // IndexOf returns the first match, so duplicate existing names use the first text.
            // Example: incoming "Sel" matches existing "sel" at index 2, and existingTexts[2]
            // fills the context column.
            int existingIndex = existingNames.IndexOf(name.ToLower());
            if (existingIndex >= 0)
            {
                snippets.Rows.Add(new object[] { true, name, enabled, text, existingTexts[existingIndex], description });
            }
            else
            {
                snippets.Rows.Add(new object[] { true, name, enabled, text, "", description });
            }
        }

        snippetsPicker.DataSource = snippets;
        snippetsPicker.Columns[StringTable.fi(2838)].HeaderText = StringTable.fi(2838);
        snippetsPicker.Columns[StringTable.fi(2838)].SortMode = DataGridViewColumnSortMode.Automatic;
        snippetsPicker.Columns[StringTable.fi(2838)].Resizable = DataGridViewTriState.False;
        snippetsPicker.Columns[StringTable.fi(2838)].Width = ConstantLookup.GetInt(65);
        snippetsPicker.Columns[StringTable.fi(2821)].HeaderText = StringTable.fi(1190);
        snippetsPicker.Columns[StringTable.fi(2821)].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        snippetsPicker.Columns[StringTable.fi(2821)].SortMode = DataGridViewColumnSortMode.Automatic;
        // Sorts the view by name ascending; the underlying table keeps file order.
        snippetsPicker.Sort(snippetsPicker.Columns[StringTable.fi(2821)], ListSortDirection.Ascending);
        snippetsPicker.Columns[StringTable.fi(2869)].HeaderText = StringTable.fi(1183);
        snippetsPicker.Columns[StringTable.fi(2869)].SortMode = DataGridViewColumnSortMode.Automatic;
        snippetsPicker.Columns[StringTable.fi(2869)].Resizable = DataGridViewTriState.False;
        snippetsPicker.Columns[StringTable.fi(2869)].Width = ConstantLookup.GetInt(68);
        // Text, context and description are hidden in the grid; text and context are shown through
        // the bindings below.
        snippetsPicker.Columns[StringTable.fi(2900)].Visible = false;
        snippetsPicker.Columns[StringTable.fi(2924)].Visible = false;
        snippetsPicker.Columns[StringTable.fi(2847)].Visible = false;
        // Bindings are cleared first because a later browse calls this again, and binding the same
        // property twice throws.
        snippetText.DataBindings.Clear();
        snippetText.DataBindings.Add(StringTable.fi(1179), snippets, StringTable.fi(2900));
        snippetContext.DataBindings.Clear();
        snippetContext.DataBindings.Add(StringTable.fi(1179), snippets, StringTable.fi(2924));
        // Every row starts checked, so the label reads the total twice; for example 12 rows give
        // "12", a separator, then "12".
        string total = snippets.Rows.Count.ToString();
        totalResult.Text = string.Concat(total, StringTable.fi(1193), total);
    }

    /// <summary>
    /// Reads the bound table in table order, not sorted view order, keeps rows whose flag column is
    /// true, and builds one ProfileOptions from four row fields per row. Requires LoadSnippets to
    /// have bound a table first.
    /// </summary>
    internal IList<ProfileOptions> GetCheckedSnippets()
    {
        return (snippetsPicker.DataSource as DataTable).Rows.Cast<DataRow>()
            .Where(row => Convert.ToBoolean(row[StringTable.fi(1610)]))
            .Select(row => new ProfileOptions(row[StringTable.fi(1619)].ToString(), row[StringTable.fi(1644)].ToString(), Convert.ToBoolean(row[StringTable.fi(1540)]), row[StringTable.fi(1545)].ToString()))
            .ToList();
    }

    private void BrowseButton_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog openFileDialog = new OpenFileDialog())
        {
            openFileDialog.Title = StringTable.fi(1195);
            openFileDialog.Filter = StringTable.fi(1095);
            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = false;
            // Cancelling leaves both the path and the grid unchanged.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            sqlSnippets.Text = openFileDialog.FileName;
        }
        // A load failure is shown in a message box titled with the form caption; the path box
        // keeps the new path.
        try
        {
            LoadSnippets(sqlSnippets.Text);
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void SnippetsPicker_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        // Only data rows in the check column react; header clicks have RowIndex -1 and return
        // here, so sorting never toggles.
        if (e.RowIndex < 0 || e.ColumnIndex != 0)
        {
            return;
        }
        if (skipNextCellClick)
        {
            skipNextCellClick = false;
            return;
        }
        DataGridView grid = sender as DataGridView;
        // The grid is read-only, so the flag is flipped in code.
        grid[0, e.RowIndex].Value = !Convert.ToBoolean(grid[0, e.RowIndex].Value);
        string total = snippetsPicker.Rows.Count.ToString();
        string selected = snippetsPicker.Rows.Cast<DataGridViewRow>().Count(row => Convert.ToBoolean(row.Cells[StringTable.fi(1575)].Value)).ToString();
        totalResult.Text = string.Concat(selected, StringTable.fi(1123), total);
        // Select All is cleared after any single toggle, even when every row is still checked.
        suppressSelectAll = true;
        selectAll.Checked = false;
        suppressSelectAll = false;
    }

    private void SnippetsPicker_KeyUp(object sender, KeyEventArgs e)
    {
        // Only one key code reacts; other keys return at once.
        if (e.KeyCode != (Keys)ConstantLookup.GetInt(40))
        {
            return;
        }
        DataGridView grid = sender as DataGridView;
        if (grid.SelectedRows == null || grid.SelectedRows.Count == 0)
        {
            return;
        }
        // Each selected row is flipped independently, so a mixed selection swaps every one of its
        // states.
        foreach (DataGridViewRow selectedRow in grid.SelectedRows)
        {
            int rowIndex = selectedRow.Index;
            grid[0, rowIndex].Value = !Convert.ToBoolean(grid[0, rowIndex].Value);
        }
        string total = snippetsPicker.Rows.Count.ToString();
        string selected = snippetsPicker.Rows.Cast<DataGridViewRow>().Count(row => Convert.ToBoolean(row.Cells[StringTable.fi(1580)].Value)).ToString();
        totalResult.Text = string.Concat(selected, StringTable.fi(1133), total);
        suppressSelectAll = true;
        selectAll.Checked = false;
        suppressSelectAll = false;
        // Set last, so that the next check-column click is skipped once.
        skipNextCellClick = true;
    }

    private void SelectAll_CheckedChanged(object sender, EventArgs e)
    {
        if (suppressSelectAll)
        {
            return;
        }
        // Writes the same value into every row; unchecking sets the label to a fixed prefix plus
        // the total.
        bool isChecked = selectAll.Checked;
        foreach (DataGridViewRow row in snippetsPicker.Rows)
        {
            snippetsPicker[0, row.Index].Value = isChecked;
        }
        string total = snippetsPicker.Rows.Count.ToString();
        if (isChecked)
        {
            totalResult.Text = string.Concat(total, StringTable.fi(1135), total);
        }
        else
        {
            totalResult.Text = string.Concat(StringTable.fi(1129), total);
        }
    }

    private void SnippetBrowserForm_Shown(object sender, EventArgs e)
    {
        // Clears the current cell so no row starts highlighted, then moves focus to Browse.
        snippetsPicker.CurrentCell = null;
        browseButton.Focus();
    }

    private void SnippetsPicker_RowEnter(object sender, DataGridViewCellEventArgs e)
    {
        // The context panel is shown only when this row's cell holds a non-null value.
        if ((sender as DataGridView)[StringTable.fi(1130), e.RowIndex].Value == null)
        {
            contextPanel.Visible = false;
        }
        else
        {
            contextPanel.Visible = true;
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
    /// Creates the controls, suspends layout, sets properties and wires CellClick, RowEnter, KeyUp,
    /// Click, CheckedChanged and Shown, then resumes layout. OK and Cancel carry DialogResult
    /// values that close a modal dialog, and OK is the accept button.
    /// </summary>
    private void InitializeComponent()
    {
        spacerPanel = new Panel();
        snippetsPicker = new DataGridView();
        splitContainer = new SplitContainer();
        snippetTextPanel = new Panel();
        snippetText = new RichTextBox();
        snippetTextLabel = new Label();
        contextPanel = new Panel();
        snippetContext = new RichTextBox();
        line = new Panel();
        contextLabel = new Label();
        okButton = new Button();
        cancelButton = new Button();
        browseButton = new Button();
        sqlSnippetsLabel = new Label();
        sqlSnippets = new TextBox();
        selectAll = new CheckBox();
        totalSelected = new Label();
        totalResult = new Label();
        ((ISupportInitialize)snippetsPicker).BeginInit();
        ((ISupportInitialize)splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        snippetTextPanel.SuspendLayout();
        contextPanel.SuspendLayout();
        SuspendLayout();
        spacerPanel.BackColor = Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        spacerPanel.Dock = DockStyle.Bottom;
        spacerPanel.Location = new Point(0, ConstantLookup.GetInt(126));
        spacerPanel.Margin = new Padding(2);
        spacerPanel.Name = "spacerPanel";
        spacerPanel.Size = new Size(ConstantLookup.GetInt(99), 5);
        spacerPanel.TabIndex = ConstantLookup.GetInt(35);
        snippetsPicker.AllowUserToAddRows = false;
        snippetsPicker.AllowUserToDeleteRows = false;
        snippetsPicker.AllowUserToResizeColumns = false;
        snippetsPicker.AllowUserToResizeRows = false;
        snippetsPicker.BackgroundColor = Color.White;
        snippetsPicker.BorderStyle = BorderStyle.None;
        snippetsPicker.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        snippetsPicker.Dock = DockStyle.Fill;
        snippetsPicker.Location = new Point(0, 0);
        snippetsPicker.Name = "snippetsPicker";
        snippetsPicker.ReadOnly = true;
        snippetsPicker.RowHeadersVisible = false;
        snippetsPicker.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        snippetsPicker.Size = new Size(ConstantLookup.GetInt(159), ConstantLookup.GetInt(128));
        snippetsPicker.TabIndex = ConstantLookup.GetInt(129);
        snippetsPicker.CellClick += SnippetsPicker_CellClick;
        snippetsPicker.RowEnter += SnippetsPicker_RowEnter;
        snippetsPicker.KeyUp += SnippetsPicker_KeyUp;
        splitContainer.Anchor = (AnchorStyles)ConstantLookup.GetInt(24);
        splitContainer.BorderStyle = BorderStyle.FixedSingle;
        splitContainer.Location = new Point(ConstantLookup.GetInt(44), ConstantLookup.GetInt(130));
        splitContainer.Name = "splitContainer";
        splitContainer.Panel1.Controls.Add(snippetsPicker);
        splitContainer.Panel2.Controls.Add(snippetTextPanel);
        splitContainer.Panel2.Controls.Add(contextPanel);
        splitContainer.Size = new Size(ConstantLookup.GetInt(61), ConstantLookup.GetInt(131));
        splitContainer.SplitterDistance = ConstantLookup.GetInt(160);
        splitContainer.TabIndex = ConstantLookup.GetInt(114);
        snippetTextPanel.Controls.Add(snippetText);
        snippetTextPanel.Controls.Add(snippetTextLabel);
        snippetTextPanel.Dock = DockStyle.Fill;
        snippetTextPanel.Location = new Point(0, 0);
        snippetTextPanel.Name = "snippetTextPanel";
        snippetTextPanel.Size = new Size(ConstantLookup.GetInt(161), ConstantLookup.GetInt(162));
        snippetTextPanel.TabIndex = ConstantLookup.GetInt(163);
        snippetText.BorderStyle = BorderStyle.None;
        snippetText.Dock = DockStyle.Fill;
        snippetText.Location = new Point(0, ConstantLookup.GetInt(19));
        snippetText.Name = "snippetText";
        snippetText.Size = new Size(ConstantLookup.GetInt(161), ConstantLookup.GetInt(164));
        snippetText.TabIndex = 0;
        snippetText.Text = "";
        snippetTextLabel.Dock = DockStyle.Top;
        snippetTextLabel.Location = new Point(0, 0);
        snippetTextLabel.Name = "snippetTextLabel";
        snippetTextLabel.Size = new Size(ConstantLookup.GetInt(161), ConstantLookup.GetInt(19));
        snippetTextLabel.TabIndex = ConstantLookup.GetInt(165);
        snippetTextLabel.Text = "Snippet";
        snippetTextLabel.TextAlign = ContentAlignment.MiddleLeft;
        contextPanel.Controls.Add(snippetContext);
        contextPanel.Controls.Add(contextLabel);
        contextPanel.Controls.Add(line);
        contextPanel.Dock = DockStyle.Bottom;
        contextPanel.Location = new Point(0, ConstantLookup.GetInt(162));
        contextPanel.Name = "contextPanel";
        contextPanel.Size = new Size(ConstantLookup.GetInt(161), ConstantLookup.GetInt(166));
        contextPanel.TabIndex = ConstantLookup.GetInt(167);
        snippetContext.BackColor = SystemColors.Window;
        snippetContext.BorderStyle = BorderStyle.None;
        snippetContext.Dock = DockStyle.Fill;
        snippetContext.Location = new Point(0, ConstantLookup.GetInt(53));
        snippetContext.Name = "snippetContext";
        snippetContext.ReadOnly = true;
        snippetContext.Size = new Size(ConstantLookup.GetInt(161), ConstantLookup.GetInt(168));
        snippetContext.TabIndex = 1;
        snippetContext.Text = "";
        line.BackColor = Color.Black;
        line.Dock = DockStyle.Top;
        line.Location = new Point(0, 0);
        line.Name = "line";
        line.Size = new Size(ConstantLookup.GetInt(161), 1);
        line.TabIndex = ConstantLookup.GetInt(167);
        contextLabel.Dock = DockStyle.Top;
        contextLabel.Location = new Point(0, 1);
        contextLabel.Name = "contextLabel";
        contextLabel.Size = new Size(ConstantLookup.GetInt(161), ConstantLookup.GetInt(19));
        contextLabel.TabIndex = ConstantLookup.GetInt(165);
        contextLabel.Text = "Context";
        contextLabel.TextAlign = ContentAlignment.MiddleLeft;
        okButton.Anchor = (AnchorStyles)ConstantLookup.GetInt(32);
        okButton.BackColor = SystemColors.Control;
        okButton.DialogResult = DialogResult.OK;
        okButton.FlatAppearance.BorderColor = Color.Black;
        okButton.Font = new Font("Segoe UI", ConstantLookup.GetFloat(0), FontStyle.Regular, GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        okButton.ForeColor = SystemColors.ControlText;
        okButton.Location = new Point(ConstantLookup.GetInt(137), ConstantLookup.GetInt(138));
        okButton.Margin = new Padding(2);
        okButton.Name = "OK";
        okButton.Size = new Size(ConstantLookup.GetInt(55), ConstantLookup.GetInt(60));
        okButton.TabIndex = ConstantLookup.GetInt(139);
        okButton.Text = "OK";
        okButton.UseVisualStyleBackColor = false;
        cancelButton.Anchor = (AnchorStyles)ConstantLookup.GetInt(32);
        cancelButton.BackColor = SystemColors.Control;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.FlatAppearance.BorderColor = Color.Black;
        cancelButton.Font = new Font("Segoe UI", ConstantLookup.GetFloat(0), FontStyle.Regular, GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        cancelButton.ForeColor = SystemColors.ControlText;
        cancelButton.Location = new Point(ConstantLookup.GetInt(140), ConstantLookup.GetInt(138));
        cancelButton.Margin = new Padding(2);
        cancelButton.Name = "Cancel";
        cancelButton.Size = new Size(ConstantLookup.GetInt(55), ConstantLookup.GetInt(60));
        cancelButton.TabIndex = ConstantLookup.GetInt(141);
        cancelButton.Text = "Cancel";
        cancelButton.UseVisualStyleBackColor = false;
        browseButton.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        browseButton.BackColor = SystemColors.Control;
        browseButton.FlatAppearance.BorderColor = Color.Black;
        browseButton.Font = new Font("Segoe UI", ConstantLookup.GetFloat(0), FontStyle.Regular, GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        browseButton.ForeColor = SystemColors.ControlText;
        browseButton.Location = new Point(ConstantLookup.GetInt(169), ConstantLookup.GetInt(77));
        browseButton.Margin = new Padding(2);
        browseButton.Name = "browseButton";
        browseButton.Size = new Size(ConstantLookup.GetInt(143), ConstantLookup.GetInt(39));
        browseButton.TabIndex = ConstantLookup.GetInt(144);
        browseButton.Text = "Browse...";
        browseButton.UseVisualStyleBackColor = false;
        browseButton.Click += BrowseButton_Click;
        sqlSnippetsLabel.AutoSize = true;
        sqlSnippetsLabel.Location = new Point(ConstantLookup.GetInt(49), ConstantLookup.GetInt(24));
        sqlSnippetsLabel.Name = "sqlSnippetsLabel";
        sqlSnippetsLabel.Size = new Size(ConstantLookup.GetInt(170), ConstantLookup.GetInt(28));
        sqlSnippetsLabel.TabIndex = ConstantLookup.GetInt(146);
        sqlSnippetsLabel.Text = "Local SQL Snippets File";
        sqlSnippets.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
        sqlSnippets.Location = new Point(ConstantLookup.GetInt(59), ConstantLookup.GetInt(44));
        sqlSnippets.Name = "sqlSnippets";
        sqlSnippets.ReadOnly = true;
        sqlSnippets.Size = new Size(ConstantLookup.GetInt(171), ConstantLookup.GetInt(19));
        sqlSnippets.TabIndex = ConstantLookup.GetInt(148);
        sqlSnippets.Text = "No Path";
        selectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        selectAll.AutoSize = true;
        selectAll.Location = new Point(ConstantLookup.GetInt(40), ConstantLookup.GetInt(138));
        selectAll.Name = "selectAll";
        selectAll.Size = new Size(ConstantLookup.GetInt(52), ConstantLookup.GetInt(73));
        selectAll.TabIndex = ConstantLookup.GetInt(38);
        selectAll.Text = "Select All";
        selectAll.UseVisualStyleBackColor = true;
        selectAll.CheckedChanged += SelectAll_CheckedChanged;
        totalSelected.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        totalSelected.AutoSize = true;
        totalSelected.Font = new Font("Segoe UI", ConstantLookup.GetFloat(9), FontStyle.Regular, GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        totalSelected.Location = new Point(ConstantLookup.GetInt(151), ConstantLookup.GetInt(152));
        totalSelected.Name = "totalSelected";
        totalSelected.Size = new Size(ConstantLookup.GetInt(153), ConstantLookup.GetInt(27));
        totalSelected.TabIndex = ConstantLookup.GetInt(154);
        totalSelected.Text = "0 Selected of";
        totalResult.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        totalResult.AutoSize = true;
        totalResult.Font = new Font("Segoe UI", ConstantLookup.GetFloat(9), FontStyle.Regular, GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        totalResult.Location = new Point(ConstantLookup.GetInt(155), ConstantLookup.GetInt(152));
        totalResult.Name = "totalResult";
        totalResult.Size = new Size(ConstantLookup.GetInt(55), ConstantLookup.GetInt(27));
        totalResult.TabIndex = ConstantLookup.GetInt(156);
        totalResult.Text = "total";
        base.AcceptButton = okButton;
        base.AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(ConstantLookup.GetInt(99), ConstantLookup.GetInt(100));
        base.Controls.Add(totalResult);
        base.Controls.Add(totalSelected);
        base.Controls.Add(selectAll);
        base.Controls.Add(sqlSnippets);
        base.Controls.Add(sqlSnippetsLabel);
        base.Controls.Add(browseButton);
        base.Controls.Add(okButton);
        base.Controls.Add(cancelButton);
        base.Controls.Add(splitContainer);
        base.Controls.Add(spacerPanel);
        base.MinimumSize = new Size(ConstantLookup.GetInt(157), ConstantLookup.GetInt(158));
        base.Name = "SQLSnippetPicker";
        base.ShowIcon = false;
        base.StartPosition = FormStartPosition.CenterScreen;
        Text = "SQL Snippet Picker";
        base.Shown += SnippetBrowserForm_Shown;
        ((ISupportInitialize)snippetsPicker).EndInit();
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        snippetTextPanel.ResumeLayout(false);
        contextPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
