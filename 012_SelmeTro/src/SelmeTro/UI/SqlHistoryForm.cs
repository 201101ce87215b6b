/*
 * A search window for logged query history. The user enters a date range, a search text (literal
 * or regex), and optionally a column and duration filter. `Search` validates the input, resets the
 * result views and packs everything into a `SearchArgs`, which it hands to `worker`.
 * `worker_DoWork` then runs its stages in order, checking for cancellation between them, and
 * returns the same `SearchArgs` as its result. The compiled `searchRegex` is kept on the form so
 * the text boxes can highlight matches after the search finishes.
 */
using SSMSToolsPackFeatures.SqlHistory;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class SqlHistorySearchForm : Form
{
    private ReportBuilder reportBuilder;
    /// <summary>
    /// Runs the search off the UI thread; `Search`, `cancelButton_Click` and the closing handler
    /// all use its `IsBusy`, `CancellationPending` and `CancelAsync` members to coordinate.
    /// </summary>
    private SelmeTroTriple worker;
    /// <summary>
    /// Null until the first `Search`; `LoadContentForText` returns early while it is null, so text
    /// changes before any search get no highlighting.
    /// </summary>
    private Regex searchRegex;
    private IContainer components;
    private Panel bottomPanel;
    private Panel topPanel;
    private TextBox searchTextBox;
    private Button cancelButton;
    private Button searchButton;
    private DateTimePicker endDatePicker;
    private DateTimePicker startDatePicker;
    private Label dateSeparatorLabel;
    private LinkLabel helpLinkLabel;
    private Label searchLabel;
    private CheckBox regexCheckBox;
    private TabControl resultsTabControl;
    private TabPage queriesTabPage;
    private SplitContainer querySplitContainer;
    private DataGridView queryGrid;
    private RichTextBox queryTextBox;
    private TabPage tabsTabPage;
    private SplitContainer tabSplitContainer;
    private DataGridView tabGrid;
    private DataGridViewTextBoxColumn tabFileColumn;
    private RichTextBox tabTextBox;
    private TabPage highlightTabPage;
    private RegexHighlightView regexHighlightView;
    private Label waitLabel;
    private Button aboutButton;
    private ComboBox durationUnitComboBox;
    private NumericUpDown durationNumericUpDown;
    private ComboBox columnComboBox;
    private CheckBox filterCheckBox;
    private Panel columnPanel;
    private Panel durationUnitPanel;

    /// <summary>
    /// Builds the message list on each call and returns one entry at random; every entry except the
    /// second gets the shared trailing line, and one entry also embeds the current time.
    /// </summary>
    private string GetWaitMessage()
    {
        string signature = Environment.NewLine + StringLookup.fh(24788);
        var messages = new string[]
        {
            StringLookup.fh(24819) + signature,
            StringLookup.fh(24739),
            StringLookup.fh(24725) + signature,
            StringLookup.fh(24686) + signature,
            StringLookup.fh(24654) + signature,
            StringLookup.fh(24626) + signature,
            StringLookup.fh(24590) + signature,
            StringLookup.fh(25585) + signature,
            StringLookup.fh(25560) + signature,
            StringLookup.fh(25535) + signature,
            StringLookup.fh(25500) + signature,
            StringLookup.fh(25460) + signature,
            StringLookup.fh(25432) + signature,
            StringLookup.fh(25398) + signature,
            StringLookup.fh(25358) + signature,
            StringLookup.fh(25328) + signature,
            StringLookup.fh(25310) + signature,
            StringLookup.fh(25269) + signature,
            StringLookup.fh(25193) + signature,
            StringLookup.fh(25152) + signature,
            StringLookup.fh(25182) + signature,
            StringLookup.fh(25105) + DateTime.Now.ToString() + StringLookup.fh(28110) + signature,
            StringLookup.fh(28112) + signature,
            StringLookup.fh(28078) + signature,
            StringLookup.fh(28033) + signature,
            StringLookup.fh(28056) + signature,
            StringLookup.fh(28030) + signature,
            StringLookup.fh(27982) + signature,
            StringLookup.fh(27957) + signature,
            StringLookup.fh(27929) + signature,
            StringLookup.fh(27882) + signature,
            StringLookup.fh(27831) + signature,
            StringLookup.fh(27762) + signature,
            StringLookup.fh(27727) + signature,
            StringLookup.fh(27656) + signature,
            StringLookup.fh(28666) + signature,
            StringLookup.fh(28557) + signature,
            StringLookup.fh(28524) + signature
        };

        DateTime now = DateTime.Now;
        // Seeded from the current millisecond, so two calls within the same millisecond pick the
        // same entry; `Next(0, Length)` excludes `Length`, so the index is always valid.
        int index = new Random(now.Millisecond).Next(0, messages.Length);
        return messages[index];
    }

    private void searchButton_Click(object sender, EventArgs e)
    {
        // Only the button path checks date order here; the Enter-key handlers call `Search`
        // directly and rely on the `Leave` handlers to keep start at or before end.
        if (startDatePicker.Value > endDatePicker.Value)
        {
            MessageBox.Show(StringLookup.fh(28465) + Environment.NewLine + StringLookup.fh(28389), StringLookup.fh(28360),
                MessageBoxButtons.OK, (MessageBoxIcon)EmbeddedDataReader.GetInt(46));
            startDatePicker.Focus();
            return;
        }

        Search();
    }

    private void Search()
    {
        // Ignores a new request while a run is in progress, so repeated Enter presses or clicks
        // never start a second run.
        if (worker.IsBusy)
        {
            return;
        }

        if (regexCheckBox.Checked)
        {
            try
            {
                // An invalid pattern throws `ArgumentException`, which is reported to the user
                // before any view is cleared, so the previous results stay on screen.
                searchRegex = new Regex(searchTextBox.Text, RegexOptions.IgnoreCase);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                searchTextBox.Focus();
                return;
            }
        }
        else
        {
            // In literal mode the text is escaped, so for example "a.b" matches only the exact
            // text "a.b", ignoring case, and never "axb".
            searchRegex = new Regex(Regex.Escape(searchTextBox.Text), RegexOptions.IgnoreCase);
        }

        // Hides the results behind the wait label and swaps which of the Search and Cancel buttons
        // is enabled, then clears every result view so stale rows cannot mix with the new run.
        waitLabel.Text = GetWaitMessage();
        waitLabel.Visible = true;
        resultsTabControl.Visible = false;
        searchButton.Enabled = false;
        cancelButton.Enabled = true;
        regexHighlightView.ResetView();
        tabGrid.Rows.Clear();
        queryGrid.DataSource = null;
        // Bindings are removed before the text is cleared; the cleared text raises `TextChanged`,
        // which runs `LoadContentForText` with the new regex on an empty string and so highlights
        // nothing.
        queryTextBox.DataBindings.Clear();
        queryTextBox.Text = "";
        tabTextBox.Text = "";
        resultsTabControl.SelectedTab = queriesTabPage;

        var args = new SearchArgs
        {
            StartDate = startDatePicker.Value,
            EndDate = endDatePicker.Value,
            Pattern = searchRegex,
        };

        if (filterCheckBox.Checked)
        {
            args.ColumnIndex = columnComboBox.SelectedIndex;
        }
        else
        {
            args.ColumnIndex = EmbeddedDataReader.GetInt(207);
        }

        var durationTypeIndex = durationUnitComboBox.SelectedIndex;

        // Converts the number by the unit index: index 0 multiplies by 60000, index 1 by 1000, and
        // any other index passes it unchanged. For example, 5 becomes 300000, 5000 or 5.
        if (durationTypeIndex != 0 && durationTypeIndex != 1)
        {
            args.Limit = (int)durationNumericUpDown.Value;
        }
        else
        {
            if (durationTypeIndex == 1)
            {
                args.Limit = (int)durationNumericUpDown.Value * 1000;
            }
            else
            {
                args.Limit = (int)durationNumericUpDown.Value * 1000 * 60;
            }

        }

        // The result holders are created up front so they are non-null even when a cancelled run
        // skips the stages that would fill them.
        args.Results = new DataTable();

        args.SavedFiles = new List<string>();

        args.TabFiles = new List<string>();

        worker.RunWorkerAsync(args);
    }

    /// <summary>
    /// Runs the loading and filtering stages in sequence and stops at the first pending
    /// cancellation. `e.Result` is set to `args` on every path, so whatever finished before the
    /// stop is passed back.
    /// </summary>
    void worker_DoWork(object sender, DoWorkEventArgs e)
    {
        var args = e.Argument as SearchArgs;
        LoadDataIntoMemory(args);
        if (worker.CancellationPending)
        {
            e.Result = args;
            return;
        }

        SaveFilesForTextContent(args);
        if (worker.CancellationPending)
        {
            e.Result = args;
            return;
        }

        SaveFilesForTabContent(args);
        e.Result = args;
    }

    /// <summary>
    /// Marks every cell whose text matches `regex` in dark red on a light background; cells that do
    /// not match keep their current style.
    /// </summary>
    private void HighlightMatchingCells(Regex regex)
    {
        foreach (DataGridViewRow row in queryGrid.Rows)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (regex.IsMatch(cell.Value.ToString()))
                {
                    cell.Style.ForeColor = Color.DarkRed;
                    cell.Style.BackColor = Color.WhiteSmoke;
                }
            }
        }
    }

    private void LoadDataIntoMemory(SearchArgs args)
    {
        if (worker.CancellationPending)
        {
            return;
        }

        // Collects the ".xml" files in the date range under one configured path, then builds the
        // result table from them using the pattern, column index and limit.
        IList<string> paths = reportBuilder.FindSnapshotPaths(args.StartDate, args.EndDate, HistoryLoggerSettings.a().FileSaveMainPath, ".xml");
        if (worker.CancellationPending)
        {
            return;
        }

        args.Results = reportBuilder.BuildResultTable(paths.ToArray(), args.Pattern, args.ColumnIndex,
            args.Limit, worker);
    }

    private void SaveFilesForTextContent(SearchArgs args)
    {
        if (worker.CancellationPending)
        {
            return;
        }

        // Does the same date-range lookup for ".txt" files under a second configured path and
        // keeps only those the pattern matches.
        IList<string> paths = reportBuilder.FindSnapshotPaths(args.StartDate, args.EndDate, HistoryLoggerSettings.a().TabContentSaveMainPath, ".txt");
        if (worker.CancellationPending)
        {
            return;
        }

        args.SavedFiles = reportBuilder.FilterFilesByPattern(paths, args.Pattern, worker);
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
        // Requests cancellation only once; cancellation takes effect when `worker_DoWork` or the
        // calls it makes next check `CancellationPending`.
        if (worker.IsBusy && !worker.CancellationPending)
        {
            worker.CancelAsync();
        }
    }

    private void startDatePicker_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
        {
            Search();
        }
    }

    private void endDatePicker_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
        {
            Search();
        }
    }

    private void searchTextBox_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
        {
            Search();
        }
    }

    private void queryGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        var grid = sender as DataGridView;
        // `SortOrder` reflects whichever column was sorted last, so after a descending sort,
        // clicking any column sorts it ascending, and otherwise descending.
        if (grid.SortOrder == SortOrder.Descending)
        {
            grid.Sort(queryGrid.Columns[e.ColumnIndex], ListSortDirection.Ascending);
            return;
        }

        grid.Sort(queryGrid.Columns[e.ColumnIndex], ListSortDirection.Descending);
    }

    private void tabGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        // A negative row index means a header cell, which has no file path to load.
        if (e.RowIndex < 0)
        {
            return;
        }

        var grid = sender as DataGridView;
        grid.EndEdit();
        // Column 0 holds a file path; its contents are read from disk and then highlighted with
        // the current search pattern.
        tabTextBox.Text = File.ReadAllText(grid[0, e.RowIndex].Value.ToString());
        LoadContentForText(tabTextBox);
    }

    /// <summary>
    /// Attached to `queryTextBox.TextChanged`, so highlighting is reapplied whenever that box's
    /// text changes, including through data binding.
    /// </summary>
    void LoadContentForLog_TabPage(object sender, EventArgs e)
    {
        LoadContentForText(sender as RichTextBox);
    }

    private void LoadContentForText(RichTextBox richTextBox)
    {
        if (searchRegex == null)
        {
            // no search has been run yet.
            return;
        }
        // Resets the whole text to black on white first, so highlights from an earlier pattern do
        // not survive.
        richTextBox.SelectAll();
        richTextBox.SelectionBackColor = Color.White;
        richTextBox.SelectionColor = Color.Black;

        foreach (Match match in searchRegex.Matches(richTextBox.Text))
        {
            richTextBox.Select(match.Index, match.Length);
            richTextBox.SelectionBackColor = Color.DarkRed;
            richTextBox.SelectionColor = Color.WhiteSmoke;
        }

        // Collapses the selection to the start and restores default colors, so the last match is
        // not left selected.
        richTextBox.Select(0, 0);
        richTextBox.SelectionBackColor = Color.White;
        richTextBox.SelectionColor = Color.Black;
    }

    private void HistorySearchForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Saves the column index, the whole-number duration and the unit index into settings, then
        // asks any running search to stop.
        string filterValues = string.Format(StringLookup.fh(27009), columnComboBox.SelectedIndex,
            Convert.ToInt32(durationNumericUpDown.Value), durationUnitComboBox.SelectedIndex);
        HistoryLoggerSettings.a().QueryDurationFilterValues = filterValues;
        worker.CancelAsync();
    }

    private void queryGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        var grid = sender as DataGridView;
        // Column 2 values that are doubles get a tooltip that reads them as milliseconds, for
        // example 90000 becomes a span of 1 minute 30 seconds.
        if (e.ColumnIndex == 2)
        {
            DataGridViewCell cell = grid[e.ColumnIndex, e.RowIndex];
            if (cell.Value is double)
            {
                cell.ToolTipText = TimeSpan.FromMilliseconds(Convert.ToDouble(cell.Value)).ToString(StringLookup.fh(27021));
            }
            return;
        }

        if (e.ColumnIndex == 0)
        {
            // Only values longer than the embedded limit are rewritten, as the truncated text with
            // tabs turned into spaces plus a suffix; shorter values are shown unchanged.
            string text = e.Value.ToString().Replace('\t', ' ');
            if (text.Length > EmbeddedDataReader.GetInt(288))
            {
                e.Value = text.Substring(0, EmbeddedDataReader.GetInt(288)) + StringLookup.fh(27037);
                e.FormattingApplied = true;
            }
        }
    }

    private void aboutButton_Click(object sender, EventArgs e)
    {
        using (var dialog = new MessageForm(GetWaitMessage()))
        {
            dialog.ShowDialog();
        }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Escape closes the form from any focused control; returning true marks the key as
        // handled.
        if (keyData == Keys.Escape)
        {
            Close();
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void filterCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // The column and duration controls are enabled only while the filter box is checked;
        // `Search` reads them only in that case.
        bool enabled = (sender as CheckBox).Checked;
        columnComboBox.Enabled = enabled;
        durationNumericUpDown.Enabled = enabled;
        durationUnitComboBox.Enabled = enabled;
    }

    private void startDatePicker_Leave(object sender, EventArgs e)
    {
        // Pushes the end date forward when the start date passes it, so the range stays ordered.
        var m = (DateTimePicker)sender;
        if (m.Value > endDatePicker.Value)
        {
            endDatePicker.Value = m.Value;
        }
    }

    void endDatePicker_Leave(object sender, EventArgs e)
    {
        // Pulls the start date back when the end date falls before it.
        var m = (DateTimePicker)sender;
        if (m.Value < startDatePicker.Value)
        {
            startDatePicker.Value = m.Value;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout setup: the filter controls, Cancel button and wait label start disabled or hidden
    /// until the filter box or `Search` turns them on, and both date pickers start on the same
    /// date.
    /// </summary>
    private void InitializeComponent()
    {
        var cellStyle = new DataGridViewCellStyle();
        bottomPanel = new Panel();
        topPanel = new Panel();
        durationNumericUpDown = new NumericUpDown();
        columnPanel = new Panel();
        columnComboBox = new ComboBox();
        durationUnitPanel = new Panel();
        durationUnitComboBox = new ComboBox();
        filterCheckBox = new CheckBox();
        aboutButton = new Button();
        searchTextBox = new TextBox();
        cancelButton = new Button();
        searchButton = new Button();
        endDatePicker = new DateTimePicker();
        startDatePicker = new DateTimePicker();
        dateSeparatorLabel = new Label();
        helpLinkLabel = new LinkLabel();
        searchLabel = new Label();
        regexCheckBox = new CheckBox();
        resultsTabControl = new TabControl();
        queriesTabPage = new TabPage();
        querySplitContainer = new SplitContainer();
        queryGrid = new DataGridView();
        queryTextBox = new RichTextBox();
        tabsTabPage = new TabPage();
        tabSplitContainer = new SplitContainer();
        tabGrid = new DataGridView();
        tabFileColumn = new DataGridViewTextBoxColumn();
        tabTextBox = new RichTextBox();
        highlightTabPage = new TabPage();
        regexHighlightView = new RegexHighlightView();
        waitLabel = new Label();
        topPanel.SuspendLayout();
        ((ISupportInitialize)durationNumericUpDown).BeginInit();
        columnPanel.SuspendLayout();
        durationUnitPanel.SuspendLayout();
        resultsTabControl.SuspendLayout();
        queriesTabPage.SuspendLayout();
        ((ISupportInitialize)querySplitContainer).BeginInit();
        querySplitContainer.Panel1.SuspendLayout();
        querySplitContainer.Panel2.SuspendLayout();
        querySplitContainer.SuspendLayout();
        ((ISupportInitialize)queryGrid).BeginInit();
        tabsTabPage.SuspendLayout();
        ((ISupportInitialize)tabSplitContainer).BeginInit();
        tabSplitContainer.Panel1.SuspendLayout();
        tabSplitContainer.Panel2.SuspendLayout();
        tabSplitContainer.SuspendLayout();
        ((ISupportInitialize)tabGrid).BeginInit();
        highlightTabPage.SuspendLayout();
        SuspendLayout();
        // bottomPanel
        bottomPanel.BackColor = Color.FromArgb(0, EmbeddedDataReader.GetInt(127), EmbeddedDataReader.GetInt(128));
        bottomPanel.Dock = DockStyle.Bottom;
        bottomPanel.Location = new Point(0, EmbeddedDataReader.GetInt(289));
        bottomPanel.Margin = new Padding(2);
        bottomPanel.Name = StringLookup.fh(26977);
        bottomPanel.Size = new Size(EmbeddedDataReader.GetInt(290), 5);
        bottomPanel.TabIndex = EmbeddedDataReader.GetInt(291);
        // topPanel
        topPanel.Controls.Add(durationNumericUpDown);
        topPanel.Controls.Add(columnPanel);
        topPanel.Controls.Add(durationUnitPanel);
        topPanel.Controls.Add(filterCheckBox);
        topPanel.Controls.Add(aboutButton);
        topPanel.Controls.Add(searchTextBox);
        topPanel.Controls.Add(cancelButton);
        topPanel.Controls.Add(searchButton);
        topPanel.Controls.Add(endDatePicker);
        topPanel.Controls.Add(startDatePicker);
        topPanel.Controls.Add(dateSeparatorLabel);
        topPanel.Controls.Add(helpLinkLabel);
        topPanel.Controls.Add(searchLabel);
        topPanel.Controls.Add(regexCheckBox);
        topPanel.Dock = DockStyle.Top;
        topPanel.Location = new Point(0, 0);
        topPanel.Name = StringLookup.fh(26984);
        topPanel.Size = new Size(EmbeddedDataReader.GetInt(290), EmbeddedDataReader.GetInt(69));
        topPanel.TabIndex = EmbeddedDataReader.GetInt(38);
        // durationNumericUpDown
        durationNumericUpDown.Enabled = false;
        durationNumericUpDown.Location = new Point(EmbeddedDataReader.GetInt(292), 38);
        durationNumericUpDown.Maximum = new decimal(new int[] { EmbeddedDataReader.GetInt(293), 0, 0, 0 });
        durationNumericUpDown.Name = StringLookup.fh(26991);
        durationNumericUpDown.Size = new Size(EmbeddedDataReader.GetInt(294), 20);
        durationNumericUpDown.TabIndex = 6;
        durationNumericUpDown.TextAlign = HorizontalAlignment.Center;
        durationNumericUpDown.Value = new decimal(new int[] { EmbeddedDataReader.GetInt(293), 0, 0, 0 });
        // columnPanel
        columnPanel.BorderStyle = BorderStyle.FixedSingle;
        columnPanel.Controls.Add(columnComboBox);
        columnPanel.Location = new Point(EmbeddedDataReader.GetInt(295), 38);
        columnPanel.Name = StringLookup.fh(26944);
        columnPanel.Size = new Size(EmbeddedDataReader.GetInt(211), 20);
        columnPanel.TabIndex = EmbeddedDataReader.GetInt(98);
        // columnComboBox
        columnComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        columnComboBox.BackColor = Color.White;
        columnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        columnComboBox.Enabled = false;
        columnComboBox.FormattingEnabled = true;
        columnComboBox.Items.AddRange(new object[]
        {
            StringLookup.fh(26951),
            StringLookup.fh(26962),
            StringLookup.fh(26973)
        });
        columnComboBox.Location = new Point(-1, -1);
        columnComboBox.Name = StringLookup.fh(26920);
        columnComboBox.Size = new Size(EmbeddedDataReader.GetInt(211), 21);
        columnComboBox.TabIndex = 5;
        // durationUnitPanel
        durationUnitPanel.BorderStyle = BorderStyle.FixedSingle;
        durationUnitPanel.Controls.Add(durationUnitComboBox);
        durationUnitPanel.Location = new Point(EmbeddedDataReader.GetInt(296), 38);
        durationUnitPanel.Name = StringLookup.fh(26940);
        durationUnitPanel.Size = new Size(EmbeddedDataReader.GetInt(126), 20);
        durationUnitPanel.TabIndex = EmbeddedDataReader.GetInt(96);
        // durationUnitComboBox
        durationUnitComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        durationUnitComboBox.BackColor = Color.White;
        durationUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        durationUnitComboBox.Enabled = false;
        durationUnitComboBox.FormattingEnabled = true;
        durationUnitComboBox.Items.AddRange(new object[]
        {
            StringLookup.fh(26883),
            StringLookup.fh(26887),
            StringLookup.fh(26889)
        });
        durationUnitComboBox.Location = new Point(-1, -1);
        durationUnitComboBox.Name = StringLookup.fh(26892);
        durationUnitComboBox.Size = new Size(EmbeddedDataReader.GetInt(126), 21);
        durationUnitComboBox.TabIndex = 7;
        // filterCheckBox
        filterCheckBox.AutoSize = true;
        filterCheckBox.Location = new Point(EmbeddedDataReader.GetInt(295), 16);
        filterCheckBox.Name = StringLookup.fh(26908);
        filterCheckBox.Size = new Size(EmbeddedDataReader.GetInt(97), 17);
        filterCheckBox.TabIndex = 4;
        filterCheckBox.Text = StringLookup.fh(26868);
        filterCheckBox.UseVisualStyleBackColor = true;
        filterCheckBox.CheckedChanged += filterCheckBox_CheckedChanged;
        // aboutButton
        aboutButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        aboutButton.BackColor = SystemColors.Control;
        aboutButton.BackgroundImageLayout = ImageLayout.Center;
        aboutButton.Location = new Point(EmbeddedDataReader.GetInt(297), 12);
        aboutButton.Name = StringLookup.fh(26833);
        aboutButton.Size = new Size(EmbeddedDataReader.GetInt(180), EmbeddedDataReader.GetInt(219));
        aboutButton.TabIndex = EmbeddedDataReader.GetInt(70);
        aboutButton.Text = StringLookup.fh(26784);
        aboutButton.UseVisualStyleBackColor = false;
        aboutButton.Click += aboutButton_Click;
        // searchTextBox
        searchTextBox.Location = new Point(12, 38);
        searchTextBox.Name = StringLookup.fh(26798);
        searchTextBox.Size = new Size(EmbeddedDataReader.GetInt(298), 20);
        searchTextBox.TabIndex = 0;
        searchTextBox.KeyUp += searchTextBox_KeyUp;
        // cancelButton
        cancelButton.BackColor = SystemColors.Control;
        cancelButton.BackgroundImageLayout = ImageLayout.None;
        cancelButton.Enabled = false;
        cancelButton.Location = new Point(EmbeddedDataReader.GetInt(299), 15);
        cancelButton.Name = StringLookup.fh(26812);
        cancelButton.Size = new Size(60, EmbeddedDataReader.GetInt(199));
        cancelButton.TabIndex = EmbeddedDataReader.GetInt(243);
        cancelButton.Text = StringLookup.fh(26758);
        cancelButton.UseVisualStyleBackColor = false;
        cancelButton.Click += cancelButton_Click;
        // searchButton
        searchButton.BackColor = SystemColors.Control;
        searchButton.BackgroundImageLayout = ImageLayout.Center;
        searchButton.Location = new Point(EmbeddedDataReader.GetInt(300), 12);
        searchButton.Name = StringLookup.fh(26765);
        searchButton.Size = new Size(60, EmbeddedDataReader.GetInt(240));
        searchButton.TabIndex = 8;
        searchButton.Text = StringLookup.fh(26775);
        searchButton.UseVisualStyleBackColor = false;
        searchButton.Click += searchButton_Click;
        // endDatePicker
        endDatePicker.CustomFormat = StringLookup.fh(26782);
        endDatePicker.Format = DateTimePickerFormat.Custom;
        endDatePicker.Location = new Point(EmbeddedDataReader.GetInt(75), 12);
        endDatePicker.Name = StringLookup.fh(26729);
        endDatePicker.Size = new Size(EmbeddedDataReader.GetInt(77), 20);
        endDatePicker.TabIndex = 2;
        endDatePicker.Value = new DateTime(EmbeddedDataReader.GetInt(301), 12, 31, 0, 0, 0, 0);
        endDatePicker.KeyUp += endDatePicker_KeyUp;
        endDatePicker.Leave += endDatePicker_Leave;
        // startDatePicker
        startDatePicker.CustomFormat = StringLookup.fh(26782);
        startDatePicker.Format = DateTimePickerFormat.Custom;
        startDatePicker.Location = new Point(12, 12);
        startDatePicker.Name = StringLookup.fh(26735);
        startDatePicker.Size = new Size(EmbeddedDataReader.GetInt(77), 20);
        startDatePicker.TabIndex = 1;
        startDatePicker.Value = new DateTime(EmbeddedDataReader.GetInt(301), 12, 31, 0, 0, 0, 0);
        startDatePicker.KeyUp += startDatePicker_KeyUp;
        startDatePicker.Leave += startDatePicker_Leave;
        // dateSeparatorLabel
        dateSeparatorLabel.Font = new Font(StringLookup.fh(26743), EmbeddedDataReader.GetFloat(13), FontStyle.Bold, GraphicsUnit.Point, (byte)EmbeddedDataReader.GetInt(60));
        dateSeparatorLabel.Location = new Point(EmbeddedDataReader.GetInt(138), 12);
        dateSeparatorLabel.Name = StringLookup.fh(26700);
        dateSeparatorLabel.Size = new Size(12, 16);
        dateSeparatorLabel.TabIndex = EmbeddedDataReader.GetInt(79);
        dateSeparatorLabel.Text = StringLookup.fh(26707);
        dateSeparatorLabel.TextAlign = ContentAlignment.MiddleCenter;
        // helpLinkLabel
        helpLinkLabel.ActiveLinkColor = SystemColors.ControlText;
        helpLinkLabel.AutoSize = true;
        helpLinkLabel.Font = new Font(StringLookup.fh(26743), EmbeddedDataReader.GetFloat(6), FontStyle.Bold);
        helpLinkLabel.LinkArea = new LinkArea(0, EmbeddedDataReader.GetInt(66));
        helpLinkLabel.LinkColor = SystemColors.ControlText;
        helpLinkLabel.Location = new Point(EmbeddedDataReader.GetInt(302), EmbeddedDataReader.GetInt(71));
        helpLinkLabel.Name = StringLookup.fh(26709);
        helpLinkLabel.Size = new Size(EmbeddedDataReader.GetInt(49), 17);
        helpLinkLabel.TabIndex = 10;
        helpLinkLabel.TabStop = true;
        helpLinkLabel.Text = StringLookup.fh(26657);
        helpLinkLabel.UseCompatibleTextRendering = true;
        helpLinkLabel.LinkClicked += helpLinkLabel_LinkClicked;
        // searchLabel
        searchLabel.AutoSize = true;
        searchLabel.Location = new Point(EmbeddedDataReader.GetInt(303), 18);
        searchLabel.Name = StringLookup.fh(26666);
        searchLabel.Size = new Size(EmbeddedDataReader.GetInt(304), 13);
        searchLabel.TabIndex = EmbeddedDataReader.GetInt(77);
        searchLabel.Text = StringLookup.fh(26628);
        // regexCheckBox
        regexCheckBox.AutoSize = true;
        regexCheckBox.FlatStyle = FlatStyle.Flat;
        regexCheckBox.Location = new Point(EmbeddedDataReader.GetInt(218), 15);
        regexCheckBox.Name = StringLookup.fh(27617);
        regexCheckBox.Size = new Size(EmbeddedDataReader.GetInt(69), 17);
        regexCheckBox.TabIndex = 3;
        regexCheckBox.Text = StringLookup.fh(27628);
        regexCheckBox.UseVisualStyleBackColor = true;
        // resultsTabControl
        resultsTabControl.Controls.Add(queriesTabPage);
        resultsTabControl.Controls.Add(tabsTabPage);
        resultsTabControl.Controls.Add(highlightTabPage);
        resultsTabControl.Dock = DockStyle.Fill;
        resultsTabControl.Location = new Point(0, EmbeddedDataReader.GetInt(69));
        resultsTabControl.Name = StringLookup.fh(27637);
        resultsTabControl.SelectedIndex = 0;
        resultsTabControl.Size = new Size(EmbeddedDataReader.GetInt(290), EmbeddedDataReader.GetInt(305));
        resultsTabControl.TabIndex = EmbeddedDataReader.GetInt(132);
        // queriesTabPage
        queriesTabPage.Controls.Add(querySplitContainer);
        queriesTabPage.Location = new Point(4, 22);
        queriesTabPage.Name = StringLookup.fh(27588);
        queriesTabPage.Padding = new Padding(3);
        queriesTabPage.Size = new Size(EmbeddedDataReader.GetInt(306), EmbeddedDataReader.GetInt(307));
        queriesTabPage.TabIndex = 0;
        queriesTabPage.Text = StringLookup.fh(27602);
        queriesTabPage.UseVisualStyleBackColor = true;
        // querySplitContainer
        querySplitContainer.BorderStyle = BorderStyle.FixedSingle;
        querySplitContainer.Dock = DockStyle.Fill;
        querySplitContainer.Font = new Font(StringLookup.fh(26743), EmbeddedDataReader.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedDataReader.GetInt(60));
        querySplitContainer.Location = new Point(3, 3);
        querySplitContainer.Name = StringLookup.fh(27562);
        querySplitContainer.Orientation = Orientation.Horizontal;
        querySplitContainer.Panel1.Controls.Add(queryGrid);
        querySplitContainer.Panel2.Controls.Add(queryTextBox);
        querySplitContainer.Size = new Size(EmbeddedDataReader.GetInt(308), EmbeddedDataReader.GetInt(309));
        querySplitContainer.SplitterDistance = EmbeddedDataReader.GetInt(310);
        querySplitContainer.TabIndex = 17;
        // queryGrid
        queryGrid.AllowUserToAddRows = false;
        queryGrid.AllowUserToDeleteRows = false;
        queryGrid.BackgroundColor = Color.White;
        queryGrid.BorderStyle = BorderStyle.None;
        queryGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        queryGrid.Dock = DockStyle.Fill;
        queryGrid.Location = new Point(0, 0);
        queryGrid.MultiSelect = false;
        queryGrid.Name = StringLookup.fh(27578);
        queryGrid.ReadOnly = true;
        queryGrid.RowHeadersVisible = false;
        queryGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        queryGrid.Size = new Size(EmbeddedDataReader.GetInt(311), EmbeddedDataReader.GetInt(251));
        queryGrid.TabIndex = 0;
        queryGrid.CellFormatting += queryGrid_CellFormatting;
        queryGrid.ColumnHeaderMouseClick += queryGrid_ColumnHeaderMouseClick;
        // queryTextBox
        queryTextBox.BackColor = Color.White;
        queryTextBox.BorderStyle = BorderStyle.None;
        queryTextBox.Dock = DockStyle.Fill;
        queryTextBox.Font = new Font(StringLookup.fh(27522), EmbeddedDataReader.GetFloat(9), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedDataReader.GetInt(60));
        queryTextBox.Location = new Point(0, 0);
        queryTextBox.Name = StringLookup.fh(27534);
        queryTextBox.ReadOnly = true;
        queryTextBox.Size = new Size(EmbeddedDataReader.GetInt(311), EmbeddedDataReader.GetInt(312));
        queryTextBox.TabIndex = 16;
        queryTextBox.Text = "";
        queryTextBox.WordWrap = false;
        queryTextBox.TextChanged += LoadContentForLog_TabPage;
        // tabsTabPage
        tabsTabPage.Controls.Add(tabSplitContainer);
        tabsTabPage.Location = new Point(4, 22);
        tabsTabPage.Name = StringLookup.fh(27546);
        tabsTabPage.Padding = new Padding(3);
        tabsTabPage.Size = new Size(EmbeddedDataReader.GetInt(306), EmbeddedDataReader.GetInt(307));
        tabsTabPage.TabIndex = 1;
        tabsTabPage.Text = StringLookup.fh(27502);
        tabsTabPage.UseVisualStyleBackColor = true;
        // tabSplitContainer
        tabSplitContainer.BorderStyle = BorderStyle.FixedSingle;
        tabSplitContainer.Dock = DockStyle.Fill;
        tabSplitContainer.Location = new Point(3, 3);
        tabSplitContainer.Name = StringLookup.fh(27458);
        tabSplitContainer.Panel1.Controls.Add(tabGrid);
        tabSplitContainer.Panel2.Controls.Add(tabTextBox);
        tabSplitContainer.Size = new Size(EmbeddedDataReader.GetInt(308), EmbeddedDataReader.GetInt(309));
        tabSplitContainer.SplitterDistance = EmbeddedDataReader.GetInt(313);
        tabSplitContainer.TabIndex = 18;
        // tabGrid
        tabGrid.AllowUserToAddRows = false;
        tabGrid.AllowUserToDeleteRows = false;
        tabGrid.AllowUserToResizeRows = false;
        tabGrid.BackgroundColor = Color.White;
        tabGrid.BorderStyle = BorderStyle.None;
        tabGrid.CausesValidation = false;
        tabGrid.Columns.AddRange(new DataGridViewColumn[] { tabFileColumn });
        cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle.BackColor = Color.White;
        cellStyle.Font = new Font(StringLookup.fh(26743), EmbeddedDataReader.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedDataReader.GetInt(60));
        cellStyle.ForeColor = SystemColors.ControlText;
        cellStyle.SelectionBackColor = SystemColors.Highlight;
        cellStyle.SelectionForeColor = SystemColors.HighlightText;
        cellStyle.WrapMode = DataGridViewTriState.False;
        tabGrid.DefaultCellStyle = cellStyle;
        tabGrid.Dock = DockStyle.Fill;
        tabGrid.Location = new Point(0, 0);
        tabGrid.MultiSelect = false;
        tabGrid.Name = StringLookup.fh(27474);
        tabGrid.RowHeadersVisible = false;
        tabGrid.RowTemplate.DefaultCellStyle.Font = new Font(StringLookup.fh(26743), EmbeddedDataReader.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedDataReader.GetInt(60));
        tabGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
        tabGrid.Size = new Size(EmbeddedDataReader.GetInt(189), EmbeddedDataReader.GetInt(314));
        tabGrid.TabIndex = 1;
        tabGrid.CellEnter += tabGrid_CellEnter;
        // tabFileColumn
        tabFileColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        tabFileColumn.HeaderText = StringLookup.fh(27436);
        tabFileColumn.Name = StringLookup.fh(27446);
        tabFileColumn.ReadOnly = true;
        // tabTextBox
        tabTextBox.BackColor = Color.White;
        tabTextBox.BorderStyle = BorderStyle.None;
        tabTextBox.Dock = DockStyle.Fill;
        tabTextBox.Font = new Font(StringLookup.fh(27522), EmbeddedDataReader.GetFloat(9), FontStyle.Regular, GraphicsUnit.Point, 0);
        tabTextBox.Location = new Point(0, 0);
        tabTextBox.Name = StringLookup.fh(27455);
        tabTextBox.ReadOnly = true;
        tabTextBox.Size = new Size(EmbeddedDataReader.GetInt(315), EmbeddedDataReader.GetInt(314));
        tabTextBox.TabIndex = 17;
        tabTextBox.Text = "";
        // highlightTabPage
        highlightTabPage.Controls.Add(regexHighlightView);
        highlightTabPage.Location = new Point(4, 22);
        highlightTabPage.Name = StringLookup.fh(27413);
        highlightTabPage.Size = new Size(EmbeddedDataReader.GetInt(306), EmbeddedDataReader.GetInt(307));
        highlightTabPage.TabIndex = 2;
        highlightTabPage.Text = StringLookup.fh(27369);
        highlightTabPage.UseVisualStyleBackColor = true;
        // regexHighlightView
        regexHighlightView.Dock = DockStyle.Fill;
        regexHighlightView.Location = new Point(0, 0);
        regexHighlightView.Name = StringLookup.fh(27390);
        regexHighlightView.Size = new Size(EmbeddedDataReader.GetInt(306), EmbeddedDataReader.GetInt(307));
        regexHighlightView.TabIndex = 0;
        // waitLabel
        waitLabel.BackColor = Color.White;
        waitLabel.Dock = DockStyle.Fill;
        waitLabel.Font = new Font(StringLookup.fh(26743), EmbeddedDataReader.GetFloat(14), FontStyle.Bold, GraphicsUnit.Point, 0);
        waitLabel.ForeColor = Color.DarkRed;
        waitLabel.Location = new Point(0, 0);
        waitLabel.Name = StringLookup.fh(27349);
        waitLabel.Size = new Size(EmbeddedDataReader.GetInt(290), EmbeddedDataReader.GetInt(316));
        waitLabel.TabIndex = EmbeddedDataReader.GetInt(41);
        waitLabel.Text = StringLookup.fh(27303);
        waitLabel.TextAlign = ContentAlignment.MiddleCenter;
        waitLabel.Visible = false;
        // SqlHistorySearchForm
        AutoScaleDimensions = new SizeF(EmbeddedDataReader.GetFloat(7), EmbeddedDataReader.GetFloat(8));
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(EmbeddedDataReader.GetInt(290), EmbeddedDataReader.GetInt(316));
        Controls.Add(resultsTabControl);
        Controls.Add(topPanel);
        Controls.Add(bottomPanel);
        Controls.Add(waitLabel);
        MinimumSize = new Size(EmbeddedDataReader.GetInt(317), EmbeddedDataReader.GetInt(288));
        Name = StringLookup.fh(27276);
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = StringLookup.fh(27233);
        FormClosing += HistorySearchForm_FormClosing;
        topPanel.ResumeLayout(false);
        topPanel.PerformLayout();
        ((ISupportInitialize)durationNumericUpDown).EndInit();
        columnPanel.ResumeLayout(false);
        durationUnitPanel.ResumeLayout(false);
        resultsTabControl.ResumeLayout(false);
        queriesTabPage.ResumeLayout(false);
        querySplitContainer.Panel1.ResumeLayout(false);
        querySplitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)querySplitContainer).EndInit();
        querySplitContainer.ResumeLayout(false);
        ((ISupportInitialize)queryGrid).EndInit();
        tabsTabPage.ResumeLayout(false);
        tabSplitContainer.Panel1.ResumeLayout(false);
        tabSplitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)tabSplitContainer).EndInit();
        tabSplitContainer.ResumeLayout(false);
        ((ISupportInitialize)tabGrid).EndInit();
        highlightTabPage.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// Carries one run's inputs to the worker and its results back through `e.Result`; `Results`
    /// and `SavedFiles` are replaced by the stages that complete.
    /// </summary>
    private class SearchArgs
    {
        public DateTime StartDate;
        public DateTime EndDate;
        public Regex Pattern;
        public int ColumnIndex;
        /// <summary>
        /// Duration limit after the unit conversion in `Search`.
        /// </summary>
        public int Limit;
        public DataTable Results;
        public IList<string> SavedFiles;
        public IList<string> TabFiles;
    }
}
