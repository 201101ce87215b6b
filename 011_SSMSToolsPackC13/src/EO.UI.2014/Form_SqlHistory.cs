/*
 * A search window over saved history files: the user picks a date range, text or a regular
 * expression, and optional action and duration filters. Search builds a SearchRequest on the UI
 * thread and hands it to the worker. DoWork then runs three stages in a fixed order, checking for
 * cancellation between them. RegexFilter is shared state: Search sets it, and FormatText reuses it
 * to highlight matches in loaded text, so highlighting always follows the most recent search.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using SSMSToolsPackFeatures;
using SSMSToolsPackFeatures.SqlHistory;

sealed partial class SearchForm : Form {
    string SearchResultText;
    string DurationFilterValues;
    string SelectedContentFile;
    C13FileSearcher C13FileSearcher;
    /// <summary>
    /// Background worker that runs the search; Search, Button_Cancel_Click, DoWork and the search
    /// stages all read its IsBusy and CancellationPending flags.
    /// </summary>
    ExportProgress BackgroundWorker;
    /// <summary>
    /// Case-insensitive pattern from the last successful Search. An invalid user pattern leaves the
    /// previous value in place.
    /// </summary>
    Regex RegexFilter;
    IContainer components = null;
    Panel Panel_Bottom;
    Panel Panel_Main;
    TextBox TextBox_SearchText;
    Button Button_Cancel;
    Button Btn_Search;
    DateTimePicker DateTimePicker_EndDate;
    DateTimePicker DateTimePicker_StartDate;
    Label Label_DateSeparator;
    LinkLabel LinkLabel_Help;
    Label Label_SearchFor;
    CheckBox CheckBox_UseRegex;
    TabControl TabControl_Results;
    TabPage TabPage_Queries;
    SplitContainer SplitContainer_Queries;
    DataGridView DataGridView_Search;
    RichTextBox SearchResultTextbox;
    TabPage TabPage_TabContent;
    SplitContainer SplitContainer_TabContent;
    DataGridView DataGridView_TabContent;
    DataGridViewTextBoxColumn Column_FileName;
    RichTextBox RichTextBox_TabContent;
    TabPage TabPage_Browser;
    ResultsBrowser Browser_Results;
    Label Label_Head;
    Button Button_About;
    ComboBox ComboBox_DurationFilter;
    NumericUpDown DurationFilterTextbox;
    ComboBox ComboBox_Actions;
    CheckBox CheckBox_Filters;
    Panel Panel_Actions;
    Panel Panel_DurationFilter;

    /// <summary>
    /// Picks one of the 38 entries at random. Every entry except the second ends with a newline and
    /// the same trailing string, and one entry embeds the current time. The Random is seeded with
    /// the current millisecond (0 to 999), so two calls within the same millisecond return the same
    /// entry. Next's upper bound is exclusive, so the index stays between 0 and 37.
    /// </summary>
    string GenerateText() {
        int randomIndex;
        string output;
        string[] input = {
            string.Concat(StringTable.Get(12324), Environment.NewLine, StringTable.Get(12359)),
            StringTable.Get(12372),
            string.Concat(StringTable.Get(13190), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13217), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13249), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13285), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13310), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13090), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13131), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13168), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(12943), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(12967), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13003), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13033), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(12801), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(12835), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(12881), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(12902), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13722), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13747), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13777), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13570), DateTime.Now.ToString(), StringTable.Get(13633), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13635), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13665), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13682), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13451), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13490), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13505), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13542), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13323), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13341), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13416), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(14245), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(14272), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(14331), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(14125), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(14206), Environment.NewLine, StringTable.Get(12359)),
            string.Concat(StringTable.Get(13983), Environment.NewLine, StringTable.Get(12359))
        };
        DateTime now = System.DateTime.Now;
        randomIndex = new System.Random(now.Millisecond).Next(0, input.Length);
        output = input[randomIndex];
        return output;
    }

    private void Btn_Search_Click(object sender, EventArgs e) {
        // Rejects a start date later than the end date before any search state is touched. The
        // Enter-key handlers call Search directly and skip this check.
        if (DateTimePicker_StartDate.Value > DateTimePicker_EndDate.Value) {
            MessageBox.Show(string.Concat(StringTable.Get(14050), Environment.NewLine, StringTable.Get(13846)), StringTable.Get(13883), MessageBoxButtons.OK, (MessageBoxIcon)TableAccessor.IntAt(43));
            DateTimePicker_StartDate.Focus();
            return;
        }
        Search();
    }

    void Search() {
        // Only one search runs at a time. A second request made while the worker is busy is
        // ignored.
        if (BackgroundWorker.IsBusy) return;
        if (CheckBox_UseRegex.Checked) {
            try {
                // An invalid user pattern throws ArgumentException, which is shown as a warning.
                // In that case the method returns before any results are cleared.
                RegexFilter = new Regex(TextBox_SearchText.Text, RegexOptions.IgnoreCase);
            }
            catch (ArgumentException ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBox_SearchText.Focus();
                return;
            }
        }
        else {
            // Plain text is escaped, so it matches literally: "a.b" matches only "a.b", not "axb".
            // An empty box gives a pattern that matches at every position.
            RegexFilter = new Regex(Regex.Escape(TextBox_SearchText.Text), RegexOptions.IgnoreCase);
        }
        // Hides the result tabs behind Label_Head, swaps which button is enabled, and clears
        // results from the previous run before the new one starts.
        Label_Head.Text = GenerateText();
        Label_Head.Visible = true;
        TabControl_Results.Visible = false;
        Btn_Search.Enabled = false;
        Button_Cancel.Enabled = true;
        Browser_Results.Clear();
        DataGridView_TabContent.Rows.Clear();
        DataGridView_Search.DataSource = null;
        SearchResultTextbox.DataBindings.Clear();
        SearchResultTextbox.Text = "";
        RichTextBox_TabContent.Text = "";
        TabControl_Results.SelectedTab = TabPage_Queries;
        var setup = new SearchRequest();
        setup.StartDate = DateTimePicker_StartDate.Value;
        setup.EndDate = DateTimePicker_EndDate.Value;
        setup.Pattern = RegexFilter;
        // With filters off, TypeFilter gets a fixed table value instead of a combo index.
        if (CheckBox_Filters.Checked)
            setup.TypeFilter = ComboBox_Actions.SelectedIndex;
        else
            setup.TypeFilter = TableAccessor.IntAt(203);
        // The unit combo picks the multiplier: index 0 multiplies by two table constants, index 1
        // by one, and anything else, including -1 for no selection, passes the raw value. For
        // example, 5 with index 1 becomes 5 * IntAt(219). The int cast drops any fraction before
        // multiplying.
        int unitIndex = ComboBox_DurationFilter.SelectedIndex;
        if (unitIndex == 0)
            setup.DurationFilter = (int)DurationFilterTextbox.Value * TableAccessor.IntAt(219) * TableAccessor.IntAt(145);
        else if (unitIndex == 1)
            setup.DurationFilter = (int)DurationFilterTextbox.Value * TableAccessor.IntAt(219);
        else
            setup.DurationFilter = (int)DurationFilterTextbox.Value;
        // Fresh containers are created so the worker never writes into the previous run's results.
        setup.ResultTable = new DataTable();
        setup.QueryMatches = new List<string>();
        setup.TabMatches = new List<string>();
        BackgroundWorker.RunWorkerAsync(setup);
    }

    /// <summary>
    /// Runs on the worker thread. Each stage also checks cancellation on entry and again after
    /// listing files. e.Result is set to the same request on every exit path, so partial results
    /// still reach the caller after a cancel.
    /// </summary>
    private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
        SearchRequest stateData = e.Argument as SearchRequest;
        SearchQueryFiles(stateData);
        if (BackgroundWorker.CancellationPending) {
            e.Result = stateData;
            return;
        }
        SearchTabContentFiles(stateData);
        if (BackgroundWorker.CancellationPending) {
            e.Result = stateData;
            return;
        }
        CollectTabMatches(stateData);
        e.Result = stateData;
    }

    /// <summary>
    /// Recolours every cell in the query grid whose text matches the given regex.
    /// </summary>
    void HighlightMatchingCells(Regex regex) {
        foreach (DataGridViewRow row in DataGridView_Search.Rows) {
            foreach (DataGridViewCell cell in row.Cells) {
                if (regex.IsMatch(cell.Value.ToString())) {
                    cell.Style.ForeColor = Color.DarkRed;
                    cell.Style.BackColor = Color.WhiteSmoke;
                }
            }
        }
    }

    void SearchQueryFiles(SearchRequest stateData) {
        if (BackgroundWorker.CancellationPending) return;
        // Lists the files under the query save path that fall within the date range, then builds
        // the result table from them. The worker is passed along to the searcher.
        IList<string> files = C13FileSearcher.FindFilesBetween(stateData.StartDate, stateData.EndDate, ActionLoggerSettings.Instance().FileSaveMainPath, StringTable.Get(14688));
        if (BackgroundWorker.CancellationPending) return;
        stateData.ResultTable = C13FileSearcher.BuildResultTable(files.ToArray(), stateData.Pattern, stateData.TypeFilter, stateData.DurationFilter, BackgroundWorker);
    }

    void SearchTabContentFiles(SearchRequest stateData) {
        if (BackgroundWorker.CancellationPending) return;
        // Same as the query stage but over the tab-content save path. The matching file list is
        // stored in QueryMatches.
        IList<string> files = C13FileSearcher.FindFilesBetween(stateData.StartDate, stateData.EndDate, ActionLoggerSettings.Instance().TabContentSaveMainPath, StringTable.Get(14694));
        if (BackgroundWorker.CancellationPending) return;
        stateData.QueryMatches = C13FileSearcher.FilterByContent(files, stateData.Pattern, BackgroundWorker);
    }

    void Button_Cancel_Click(object sender, EventArgs e) {
        // Cancellation is cooperative: it only sets a flag, and the worker stops at its next
        // check.
        if (BackgroundWorker.IsBusy && !BackgroundWorker.CancellationPending)
            BackgroundWorker.CancelAsync();
    }

    void DateTimePicker_StartDate_KeyUp(object sender, KeyEventArgs e) {
        // Keys.Enter and Keys.Return share one value. KeyData includes modifiers, so Shift+Enter
        // does not start a search.
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
            Search();
    }

    void DateTimePicker_EndDate_KeyUp(object sender, KeyEventArgs e) {
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
            Search();
    }

    void TextBox_SearchText_KeyUp(object sender, KeyEventArgs e) {
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
            Search();
    }

    void DataGridView_Search_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
        DataGridView dgv = sender as DataGridView;
        // Keeps the grid's current direction: ascending stays ascending, and any other state,
        // including unsorted, sorts descending.
        if (dgv.SortOrder == SortOrder.Ascending)
            dgv.Sort(DataGridView_Search.Columns[e.ColumnIndex], ListSortDirection.Ascending);
        else
            dgv.Sort(DataGridView_Search.Columns[e.ColumnIndex], ListSortDirection.Descending);
    }

    void DataGridView_TabContent_CellEnter(object sender, DataGridViewCellEventArgs e) {
        // Row index -1 is the header row, which has no file behind it.
        if (e.RowIndex < 0) return;
        var dgv = sender as DataGridView;
        dgv.EndEdit();
        // Column 0 holds a file path. The whole file is read synchronously on the UI thread, then
        // highlighted with the current RegexFilter.
        RichTextBox_TabContent.Text = File.ReadAllText(dgv[0, e.RowIndex].Value.ToString());
        FormatText(RichTextBox_TabContent);
    }

    void SearchResultTextbox_TextChanged(object sender, EventArgs e) {
        FormatText(sender as RichTextBox);
    }

    /// <summary>
    /// First resets all text to black on white, then colours each RegexFilter match. For example,
    /// with pattern "from" in "select * from t", the match starts at index 9 with length 4.
    /// </summary>
    void FormatText(RichTextBox a) {
        a.SelectAll();
        a.SelectionBackColor = Color.White;
        a.SelectionColor = Color.Black;
        foreach(Match m in RegexFilter.Matches(a.Text))
        {
            a.Select(m.Index, m.Length);
            a.SelectionBackColor = Color.DarkRed;
            a.SelectionColor = Color.WhiteSmoke;
        }
        // Collapses the selection to the start and restores default colours, so the last match's
        // colours are not left active at the caret.
        a.Select(0, 0);
        a.SelectionBackColor = Color.White;
        a.SelectionColor = Color.Black;
    }

    void SearchForm_FormClosing(object sender, FormClosingEventArgs e) {
        // Saves the filter choices as one formatted string. Convert.ToInt32 rounds the decimal
        // duration to the nearest integer, with ties going to the even number.
        string dfv = string.Format(StringTable.Get(14706),
                                    ComboBox_Actions.SelectedIndex,
                                    System.Convert.ToInt32(DurationFilterTextbox.Value),
                                    ComboBox_DurationFilter.SelectedIndex);
        // Asks any running search to stop before the window goes away.
        BackgroundWorker.CancelAsync();
        ActionLoggerSettings.Instance().QueryDurationFilterValues = dfv;
    }

    void DataGridView_Search_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
        var dgv = sender as DataGridView;
        // Column 2 values that are doubles are treated as milliseconds for the tooltip. For
        // example, 90500 becomes a TimeSpan of 1 minute 30.5 seconds, formatted with a stored
        // format string.
        if (e.ColumnIndex == 2) {
            DataGridViewCell c = dgv[e.ColumnIndex, e.RowIndex];
            if (!(c.Value is double)) return;
            c.ToolTipText = TimeSpan.FromMilliseconds(System.Convert.ToDouble(c.Value)).ToString(StringTable.Get(14718));
        }
        else if (e.ColumnIndex == 0) {
            // Column 0 shows tabs as spaces and is cut to a table-defined length plus a suffix.
            // Only the displayed value changes; the cell's value stays whole.
            var v = e.Value.ToString().Replace('\t', ' ');
            if (v.Length <= TableAccessor.IntAt(284)) return;
            e.Value = v.Substring(0, TableAccessor.IntAt(284)) + StringTable.Get(14478);
            // Tells the grid to use e.Value as given, without applying its own formatting.
            e.FormattingApplied = true;
        }
    }

    void AboutButton_Click(object sender, EventArgs e) {
        // The using block disposes the dialog after its modal loop ends.
        using (MessageDialog Frm = new MessageDialog(GenerateText())) {
            Frm.ShowDialog();
        }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
        // Escape closes the form from any child control. Returning true marks the key as handled.
        if (keyData == Keys.Escape) {
            Close();
            return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }

    void ActionsCheckbox_CheckedChanged(object sender, EventArgs e) {
        // One checkbox drives all three filter controls. They start disabled in
        // InitializeComponent, matching its initial unchecked state.
        bool enabled = (sender as CheckBox).Checked;
        ComboBox_Actions.Enabled = enabled;
        DurationFilterTextbox.Enabled = enabled;
        ComboBox_DurationFilter.Enabled = enabled;
    }

    void DateTimePicker_StartDate_Leave(object sender, EventArgs e) {
        DateTimePicker startDateTimePicker = (DateTimePicker)sender;
        // Moving the start past the end pulls the end forward to the same value, so the range
        // stays ordered when focus leaves.
        if (startDateTimePicker.Value > DateTimePicker_EndDate.Value)
            DateTimePicker_EndDate.Value = startDateTimePicker.Value;
    }

    void DateTimePicker_EndDate_Leave(object sender, EventArgs e) {
        DateTimePicker endDateTimePicker = (DateTimePicker)sender;
        // Moving the end before the start pulls the start back to match it.
        if (endDateTimePicker.Value < DateTimePicker_StartDate.Value)
            DateTimePicker_StartDate.Value = endDateTimePicker.Value;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended and ISupportInitialize controls stay in BeginInit until every property
    /// is set, then all are resumed in the closing block. The duration box's Maximum and Value come
    /// from the same table entry, so it starts at its maximum. Label_Head fills the client area but
    /// stays hidden until Search shows it.
    /// </summary>
    void InitializeComponent() {
        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
        Panel_Bottom = new Panel();
        Panel_Main = new Panel();
        DurationFilterTextbox = new NumericUpDown();
        Panel_Actions = new Panel();
        ComboBox_Actions = new ComboBox();
        Panel_DurationFilter = new Panel();
        ComboBox_DurationFilter = new ComboBox();
        CheckBox_Filters = new CheckBox();
        Button_About = new Button();
        TextBox_SearchText = new TextBox();
        Button_Cancel = new Button();
        Btn_Search = new Button();
        DateTimePicker_EndDate = new DateTimePicker();
        DateTimePicker_StartDate = new DateTimePicker();
        Label_DateSeparator = new Label();
        LinkLabel_Help = new LinkLabel();
        Label_SearchFor = new Label();
        CheckBox_UseRegex = new CheckBox();
        TabControl_Results = new TabControl();
        TabPage_Queries = new TabPage();
        SplitContainer_Queries = new SplitContainer();
        DataGridView_Search = new DataGridView();
        SearchResultTextbox = new RichTextBox();
        TabPage_TabContent = new TabPage();
        SplitContainer_TabContent = new SplitContainer();
        DataGridView_TabContent = new DataGridView();
        Column_FileName = new DataGridViewTextBoxColumn();
        RichTextBox_TabContent = new RichTextBox();
        TabPage_Browser = new TabPage();
        Browser_Results = new ResultsBrowser();
        Label_Head = new Label();
        Panel_Main.SuspendLayout();
        ((ISupportInitialize)DurationFilterTextbox).BeginInit();
        Panel_Actions.SuspendLayout();
        Panel_DurationFilter.SuspendLayout();
        TabControl_Results.SuspendLayout();
        TabPage_Queries.SuspendLayout();
        ((ISupportInitialize)SplitContainer_Queries).BeginInit();
        SplitContainer_Queries.Panel1.SuspendLayout();
        SplitContainer_Queries.Panel2.SuspendLayout();
        SplitContainer_Queries.SuspendLayout();
        ((ISupportInitialize)DataGridView_Search).BeginInit();
        TabPage_TabContent.SuspendLayout();
        ((ISupportInitialize)SplitContainer_TabContent).BeginInit();
        SplitContainer_TabContent.Panel1.SuspendLayout();
        SplitContainer_TabContent.Panel2.SuspendLayout();
        SplitContainer_TabContent.SuspendLayout();
        ((ISupportInitialize)DataGridView_TabContent).BeginInit();
        TabPage_Browser.SuspendLayout();
        SuspendLayout();
        // Panel_Bottom
        Panel_Bottom.BackColor = Color.FromArgb(0, TableAccessor.IntAt(124), TableAccessor.IntAt(125));
        Panel_Bottom.Dock = DockStyle.Bottom;
        Panel_Bottom.Location = new Point(0, TableAccessor.IntAt(285));
        Panel_Bottom.Margin = new Padding(2);
        Panel_Bottom.Name = StringTable.Get(14482);
        Panel_Bottom.Size = new Size(TableAccessor.IntAt(286), 5);
        Panel_Bottom.TabIndex = TableAccessor.IntAt(287);
        // Panel_Main
        Panel_Main.Controls.Add(DurationFilterTextbox);
        Panel_Main.Controls.Add(Panel_Actions);
        Panel_Main.Controls.Add(Panel_DurationFilter);
        Panel_Main.Controls.Add(CheckBox_Filters);
        Panel_Main.Controls.Add(Button_About);
        Panel_Main.Controls.Add(TextBox_SearchText);
        Panel_Main.Controls.Add(Button_Cancel);
        Panel_Main.Controls.Add(Btn_Search);
        Panel_Main.Controls.Add(DateTimePicker_EndDate);
        Panel_Main.Controls.Add(DateTimePicker_StartDate);
        Panel_Main.Controls.Add(Label_DateSeparator);
        Panel_Main.Controls.Add(LinkLabel_Help);
        Panel_Main.Controls.Add(Label_SearchFor);
        Panel_Main.Controls.Add(CheckBox_UseRegex);
        Panel_Main.Dock = DockStyle.Top;
        Panel_Main.Location = new Point(0, 0);
        Panel_Main.Name = StringTable.Get(14491);
        Panel_Main.Size = new Size(TableAccessor.IntAt(286), TableAccessor.IntAt(66));
        Panel_Main.TabIndex = TableAccessor.IntAt(35);
        // DurationFilterTextbox
        DurationFilterTextbox.Enabled = false;
        DurationFilterTextbox.Location = new Point(TableAccessor.IntAt(288), 38);
        DurationFilterTextbox.Maximum = new decimal(new int[] { TableAccessor.IntAt(289), 0, 0, 0 });
        DurationFilterTextbox.Name = StringTable.Get(14496);
        DurationFilterTextbox.Size = new Size(TableAccessor.IntAt(290), 20);
        DurationFilterTextbox.TabIndex = 6;
        DurationFilterTextbox.TextAlign = HorizontalAlignment.Center;
        DurationFilterTextbox.Value = new decimal(new int[] { TableAccessor.IntAt(289), 0, 0, 0 });
        // Panel_Actions
        Panel_Actions.BorderStyle = BorderStyle.FixedSingle;
        Panel_Actions.Controls.Add(ComboBox_Actions);
        Panel_Actions.Location = new Point(TableAccessor.IntAt(291), 38);
        Panel_Actions.Name = StringTable.Get(14515);
        Panel_Actions.Size = new Size(TableAccessor.IntAt(207), 20);
        Panel_Actions.TabIndex = TableAccessor.IntAt(95);
        // ComboBox_Actions
        ComboBox_Actions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        ComboBox_Actions.BackColor = Color.White;
        ComboBox_Actions.DropDownStyle = ComboBoxStyle.DropDownList;
        ComboBox_Actions.Enabled = false;
        ComboBox_Actions.FormattingEnabled = true;
        ComboBox_Actions.Items.AddRange(new object[] {
            StringTable.Get(14520),
            StringTable.Get(14533),
            StringTable.Get(14542) });
        ComboBox_Actions.Location = new Point(-1, -1);
        ComboBox_Actions.Name = StringTable.Get(14555);
        ComboBox_Actions.Size = new Size(TableAccessor.IntAt(207), 21);
        ComboBox_Actions.TabIndex = 5;
        // Panel_DurationFilter
        Panel_DurationFilter.BorderStyle = BorderStyle.FixedSingle;
        Panel_DurationFilter.Controls.Add(ComboBox_DurationFilter);
        Panel_DurationFilter.Location = new Point(TableAccessor.IntAt(292), 38);
        Panel_DurationFilter.Name = StringTable.Get(14575);
        Panel_DurationFilter.Size = new Size(TableAccessor.IntAt(123), 20);
        Panel_DurationFilter.TabIndex = TableAccessor.IntAt(93);
        // ComboBox_DurationFilter
        ComboBox_DurationFilter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        ComboBox_DurationFilter.BackColor = Color.White;
        ComboBox_DurationFilter.DropDownStyle = ComboBoxStyle.DropDownList;
        ComboBox_DurationFilter.Enabled = false;
        ComboBox_DurationFilter.FormattingEnabled = true;
        ComboBox_DurationFilter.Items.AddRange(new object[] {
            StringTable.Get(14580),
            StringTable.Get(14584),
            StringTable.Get(14586) });
        ComboBox_DurationFilter.Location = new Point(-1, -1);
        ComboBox_DurationFilter.Name = StringTable.Get(14591);
        ComboBox_DurationFilter.Size = new Size(TableAccessor.IntAt(123), 21);
        ComboBox_DurationFilter.TabIndex = 7;
        // CheckBox_Filters
        CheckBox_Filters.AutoSize = true;
        CheckBox_Filters.Location = new Point(TableAccessor.IntAt(291), 16);
        CheckBox_Filters.Name = StringTable.Get(14351);
        CheckBox_Filters.Size = new Size(TableAccessor.IntAt(94), 17);
        CheckBox_Filters.TabIndex = 4;
        CheckBox_Filters.Text = StringTable.Get(14375);
        CheckBox_Filters.UseVisualStyleBackColor = true;
        CheckBox_Filters.CheckedChanged += new EventHandler(ActionsCheckbox_CheckedChanged);
        // Button_About
        Button_About.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        Button_About.BackColor = SystemColors.Control;
        Button_About.BackgroundImageLayout = ImageLayout.Center;
        Button_About.Location = new Point(TableAccessor.IntAt(293), 12);
        Button_About.Name = StringTable.Get(14402);
        Button_About.Size = new Size(TableAccessor.IntAt(178), TableAccessor.IntAt(215));
        Button_About.TabIndex = TableAccessor.IntAt(67);
        Button_About.Text = StringTable.Get(14419);
        Button_About.UseVisualStyleBackColor = false;
        Button_About.Click += new EventHandler(AboutButton_Click);
        // TextBox_SearchText
        TextBox_SearchText.Location = new Point(12, 38);
        TextBox_SearchText.Name = StringTable.Get(14433);
        TextBox_SearchText.Size = new Size(TableAccessor.IntAt(294), 20);
        TextBox_SearchText.TabIndex = 0;
        TextBox_SearchText.KeyUp += new KeyEventHandler(TextBox_SearchText_KeyUp);
        // Button_Cancel
        Button_Cancel.BackColor = SystemColors.Control;
        Button_Cancel.BackgroundImageLayout = ImageLayout.None;
        Button_Cancel.Enabled = false;
        Button_Cancel.Location = new Point(TableAccessor.IntAt(295), 15);
        Button_Cancel.Name = StringTable.Get(14447);
        Button_Cancel.Size = new Size(TableAccessor.IntAt(145), TableAccessor.IntAt(192));
        Button_Cancel.TabIndex = TableAccessor.IntAt(239);
        Button_Cancel.Text = StringTable.Get(14457);
        Button_Cancel.UseVisualStyleBackColor = false;
        Button_Cancel.Click += new EventHandler(Button_Cancel_Click);
        // Btn_Search
        Btn_Search.BackColor = SystemColors.Control;
        Btn_Search.BackgroundImageLayout = ImageLayout.Center;
        Btn_Search.Location = new Point(TableAccessor.IntAt(296), 12);
        Btn_Search.Name = StringTable.Get(14462);
        Btn_Search.Size = new Size(TableAccessor.IntAt(145), TableAccessor.IntAt(236));
        Btn_Search.TabIndex = 8;
        Btn_Search.Text = StringTable.Get(15240);
        Btn_Search.UseVisualStyleBackColor = false;
        Btn_Search.Click += new EventHandler(Btn_Search_Click);
        // DateTimePicker_EndDate
        DateTimePicker_EndDate.CustomFormat = StringTable.Get(15249);
        DateTimePicker_EndDate.Format = DateTimePickerFormat.Custom;
        DateTimePicker_EndDate.Location = new Point(TableAccessor.IntAt(72), 12);
        DateTimePicker_EndDate.Name = StringTable.Get(15258);
        DateTimePicker_EndDate.Size = new Size(TableAccessor.IntAt(74), 20);
        DateTimePicker_EndDate.TabIndex = 2;
        DateTimePicker_EndDate.Value = new DateTime(TableAccessor.IntAt(297), 12, 31, 0, 0, 0, 0);
        DateTimePicker_EndDate.KeyUp += new KeyEventHandler(DateTimePicker_EndDate_KeyUp);
        DateTimePicker_EndDate.Leave += new EventHandler(DateTimePicker_EndDate_Leave);
        // DateTimePicker_StartDate
        DateTimePicker_StartDate.CustomFormat = StringTable.Get(15249);
        DateTimePicker_StartDate.Format = DateTimePickerFormat.Custom;
        DateTimePicker_StartDate.Location = new Point(12, 12);
        DateTimePicker_StartDate.Name = StringTable.Get(15264);
        DateTimePicker_StartDate.Size = new Size(TableAccessor.IntAt(74), 20);
        DateTimePicker_StartDate.TabIndex = 1;
        DateTimePicker_StartDate.Value = new DateTime(TableAccessor.IntAt(297), 12, 31, 0, 0, 0, 0);
        DateTimePicker_StartDate.KeyUp += new KeyEventHandler(DateTimePicker_StartDate_KeyUp);
        DateTimePicker_StartDate.Leave += new EventHandler(DateTimePicker_StartDate_Leave);
        // Label_DateSeparator
        Label_DateSeparator.Font = new Font(StringTable.Get(15272), TableAccessor.SingleAt(13), FontStyle.Bold, GraphicsUnit.Point, (byte)TableAccessor.IntAt(57));
        Label_DateSeparator.Location = new Point(TableAccessor.IntAt(135), 12);
        Label_DateSeparator.Name = StringTable.Get(15295);
        Label_DateSeparator.Size = new Size(12, 16);
        Label_DateSeparator.TabIndex = TableAccessor.IntAt(76);
        Label_DateSeparator.Text = StringTable.Get(15300);
        Label_DateSeparator.TextAlign = ContentAlignment.MiddleCenter;
        // LinkLabel_Help
        LinkLabel_Help.ActiveLinkColor = SystemColors.ControlText;
        LinkLabel_Help.AutoSize = true;
        LinkLabel_Help.Font = new Font(StringTable.Get(15272), TableAccessor.SingleAt(6), FontStyle.Bold);
        LinkLabel_Help.LinkArea = new LinkArea(0, TableAccessor.IntAt(63));
        LinkLabel_Help.LinkColor = SystemColors.ControlText;
        LinkLabel_Help.Location = new Point(TableAccessor.IntAt(298), TableAccessor.IntAt(68));
        LinkLabel_Help.Name = StringTable.Get(15302);
        LinkLabel_Help.Size = new Size(TableAccessor.IntAt(46), 17);
        LinkLabel_Help.TabIndex = 10;
        LinkLabel_Help.TabStop = true;
        LinkLabel_Help.Text = StringTable.Get(15314);
        LinkLabel_Help.UseCompatibleTextRendering = true;
        LinkLabel_Help.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabel_Help_LinkClicked);
        // Label_SearchFor
        Label_SearchFor.AutoSize = true;
        Label_SearchFor.Location = new Point(TableAccessor.IntAt(299), 18);
        Label_SearchFor.Name = StringTable.Get(15325);
        Label_SearchFor.Size = new Size(TableAccessor.IntAt(300), 13);
        Label_SearchFor.TabIndex = TableAccessor.IntAt(74);
        Label_SearchFor.Text = StringTable.Get(15351);
        // CheckBox_UseRegex
        CheckBox_UseRegex.AutoSize = true;
        CheckBox_UseRegex.FlatStyle = FlatStyle.Flat;
        CheckBox_UseRegex.Location = new Point(TableAccessor.IntAt(214), 15);
        CheckBox_UseRegex.Name = StringTable.Get(15122);
        CheckBox_UseRegex.Size = new Size(TableAccessor.IntAt(66), 17);
        CheckBox_UseRegex.TabIndex = 3;
        CheckBox_UseRegex.Text = StringTable.Get(15135);
        CheckBox_UseRegex.UseVisualStyleBackColor = true;
        // TabControl_Results
        TabControl_Results.Controls.Add(TabPage_Queries);
        TabControl_Results.Controls.Add(TabPage_TabContent);
        TabControl_Results.Controls.Add(TabPage_Browser);
        TabControl_Results.Dock = DockStyle.Fill;
        TabControl_Results.Location = new Point(0, TableAccessor.IntAt(66));
        TabControl_Results.Name = StringTable.Get(15142);
        TabControl_Results.SelectedIndex = 0;
        TabControl_Results.Size = new Size(TableAccessor.IntAt(286), TableAccessor.IntAt(301));
        TabControl_Results.TabIndex = 38;
        // TabPage_Queries
        TabPage_Queries.Controls.Add(SplitContainer_Queries);
        TabPage_Queries.Location = new Point(4, 22);
        TabPage_Queries.Name = StringTable.Get(15159);
        TabPage_Queries.Padding = new Padding(3);
        TabPage_Queries.Size = new Size(TableAccessor.IntAt(302), TableAccessor.IntAt(303));
        TabPage_Queries.TabIndex = 0;
        TabPage_Queries.Text = StringTable.Get(15173);
        TabPage_Queries.UseVisualStyleBackColor = true;
        // SplitContainer_Queries
        SplitContainer_Queries.BorderStyle = BorderStyle.FixedSingle;
        SplitContainer_Queries.Dock = DockStyle.Fill;
        SplitContainer_Queries.Font = new Font(StringTable.Get(15272), TableAccessor.SingleAt(6), FontStyle.Regular, GraphicsUnit.Point, (byte)TableAccessor.IntAt(57));
        SplitContainer_Queries.Location = new Point(3, 3);
        SplitContainer_Queries.Name = StringTable.Get(15197);
        SplitContainer_Queries.Orientation = Orientation.Horizontal;
        SplitContainer_Queries.Panel1.Controls.Add(DataGridView_Search);
        SplitContainer_Queries.Panel2.Controls.Add(SearchResultTextbox);
        SplitContainer_Queries.Size = new Size(TableAccessor.IntAt(304), TableAccessor.IntAt(305));
        SplitContainer_Queries.SplitterDistance = TableAccessor.IntAt(306);
        SplitContainer_Queries.TabIndex = 17;
        // DataGridView_Search
        DataGridView_Search.AllowUserToAddRows = false;
        DataGridView_Search.AllowUserToDeleteRows = false;
        DataGridView_Search.BackgroundColor = Color.White;
        DataGridView_Search.BorderStyle = BorderStyle.None;
        DataGridView_Search.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        DataGridView_Search.Dock = DockStyle.Fill;
        DataGridView_Search.Location = new Point(0, 0);
        DataGridView_Search.MultiSelect = false;
        DataGridView_Search.Name = StringTable.Get(15213);
        DataGridView_Search.ReadOnly = true;
        DataGridView_Search.RowHeadersVisible = false;
        DataGridView_Search.SelectionMode = DataGridViewSelectionMode.CellSelect;
        DataGridView_Search.Size = new Size(TableAccessor.IntAt(307), TableAccessor.IntAt(247));
        DataGridView_Search.TabIndex = 0;
        DataGridView_Search.CellFormatting += new DataGridViewCellFormattingEventHandler(DataGridView_Search_CellFormatting);
        DataGridView_Search.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(DataGridView_Search_ColumnHeaderMouseClick);
        // SearchResultTextbox
        SearchResultTextbox.BackColor = Color.White;
        SearchResultTextbox.BorderStyle = BorderStyle.None;
        SearchResultTextbox.Dock = DockStyle.Fill;
        SearchResultTextbox.Font = new Font(StringTable.Get(15221), TableAccessor.SingleAt(9), FontStyle.Regular, GraphicsUnit.Point, (byte)TableAccessor.IntAt(57));
        SearchResultTextbox.Location = new Point(0, 0);
        SearchResultTextbox.Name = StringTable.Get(14977);
        SearchResultTextbox.ReadOnly = true;
        SearchResultTextbox.Size = new Size(TableAccessor.IntAt(307), TableAccessor.IntAt(308));
        SearchResultTextbox.TabIndex = 16;
        SearchResultTextbox.Text = "";
        SearchResultTextbox.WordWrap = false;
        SearchResultTextbox.TextChanged += new EventHandler(SearchResultTextbox_TextChanged);
        // TabPage_TabContent
        TabPage_TabContent.Controls.Add(SplitContainer_TabContent);
        TabPage_TabContent.Location = new Point(4, 22);
        TabPage_TabContent.Name = StringTable.Get(14989);
        TabPage_TabContent.Padding = new Padding(3);
        TabPage_TabContent.Size = new Size(TableAccessor.IntAt(302), TableAccessor.IntAt(303));
        TabPage_TabContent.TabIndex = 1;
        TabPage_TabContent.Text = StringTable.Get(15009);
        TabPage_TabContent.UseVisualStyleBackColor = true;
        // SplitContainer_TabContent
        SplitContainer_TabContent.BorderStyle = BorderStyle.FixedSingle;
        SplitContainer_TabContent.Dock = DockStyle.Fill;
        SplitContainer_TabContent.Location = new Point(3, 3);
        SplitContainer_TabContent.Name = StringTable.Get(15029);
        SplitContainer_TabContent.Panel1.Controls.Add(DataGridView_TabContent);
        SplitContainer_TabContent.Panel2.Controls.Add(RichTextBox_TabContent);
        SplitContainer_TabContent.Size = new Size(TableAccessor.IntAt(304), TableAccessor.IntAt(305));
        SplitContainer_TabContent.SplitterDistance = TableAccessor.IntAt(309);
        SplitContainer_TabContent.TabIndex = 18;
        // DataGridView_TabContent
        DataGridView_TabContent.AllowUserToAddRows = false;
        DataGridView_TabContent.AllowUserToDeleteRows = false;
        DataGridView_TabContent.AllowUserToResizeRows = false;
        DataGridView_TabContent.BackgroundColor = Color.White;
        DataGridView_TabContent.BorderStyle = BorderStyle.None;
        DataGridView_TabContent.CausesValidation = false;
        DataGridView_TabContent.Columns.AddRange(new DataGridViewColumn[] { Column_FileName });
        cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle.BackColor = Color.White;
        cellStyle.Font = new Font(StringTable.Get(15272), TableAccessor.SingleAt(6), FontStyle.Regular, GraphicsUnit.Point, (byte)TableAccessor.IntAt(57));
        cellStyle.ForeColor = SystemColors.ControlText;
        cellStyle.SelectionBackColor = SystemColors.Highlight;
        cellStyle.SelectionForeColor = SystemColors.HighlightText;
        cellStyle.WrapMode = DataGridViewTriState.False;
        DataGridView_TabContent.DefaultCellStyle = cellStyle;
        DataGridView_TabContent.Dock = DockStyle.Fill;
        DataGridView_TabContent.Location = new Point(0, 0);
        DataGridView_TabContent.MultiSelect = false;
        DataGridView_TabContent.Name = StringTable.Get(15045);
        DataGridView_TabContent.RowHeadersVisible = false;
        DataGridView_TabContent.RowTemplate.DefaultCellStyle.Font = new Font(StringTable.Get(15272), TableAccessor.SingleAt(6), FontStyle.Regular, GraphicsUnit.Point, (byte)TableAccessor.IntAt(57));
        DataGridView_TabContent.SelectionMode = DataGridViewSelectionMode.CellSelect;
        DataGridView_TabContent.Size = new Size(TableAccessor.IntAt(310), TableAccessor.IntAt(311));
        DataGridView_TabContent.TabIndex = 1;
        DataGridView_TabContent.CellEnter += new DataGridViewCellEventHandler(DataGridView_TabContent_CellEnter);
        // Column_FileName
        Column_FileName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        Column_FileName.HeaderText = StringTable.Get(15071);
        Column_FileName.Name = StringTable.Get(15081);
        Column_FileName.ReadOnly = true;
        // RichTextBox_TabContent
        RichTextBox_TabContent.BackColor = Color.White;
        RichTextBox_TabContent.BorderStyle = BorderStyle.None;
        RichTextBox_TabContent.Dock = DockStyle.Fill;
        RichTextBox_TabContent.Font = new Font(StringTable.Get(15221), TableAccessor.SingleAt(9), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        RichTextBox_TabContent.Location = new Point(0, 0);
        RichTextBox_TabContent.Name = StringTable.Get(15088);
        RichTextBox_TabContent.ReadOnly = true;
        RichTextBox_TabContent.Size = new Size(TableAccessor.IntAt(312), TableAccessor.IntAt(311));
        RichTextBox_TabContent.TabIndex = 17;
        RichTextBox_TabContent.Text = "";
        // TabPage_Browser
        TabPage_Browser.Controls.Add(Browser_Results);
        TabPage_Browser.Location = new Point(4, 22);
        TabPage_Browser.Name = StringTable.Get(14854);
        TabPage_Browser.Size = new Size(TableAccessor.IntAt(302), TableAccessor.IntAt(303));
        TabPage_Browser.TabIndex = 2;
        TabPage_Browser.Text = StringTable.Get(14874);
        TabPage_Browser.UseVisualStyleBackColor = true;
        // Browser_Results
        Browser_Results.Dock = DockStyle.Fill;
        Browser_Results.Location = new Point(0, 0);
        Browser_Results.Name = StringTable.Get(14897);
        Browser_Results.Size = new Size(TableAccessor.IntAt(302), TableAccessor.IntAt(303));
        Browser_Results.TabIndex = 0;
        // Label_Head
        Label_Head.BackColor = Color.White;
        Label_Head.Dock = DockStyle.Fill;
        Label_Head.Font = new Font(StringTable.Get(15272), TableAccessor.SingleAt(14), FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        Label_Head.ForeColor = Color.DarkRed;
        Label_Head.Location = new Point(0, 0);
        Label_Head.Name = StringTable.Get(14918);
        Label_Head.Size = new Size(TableAccessor.IntAt(286), TableAccessor.IntAt(313));
        Label_Head.TabIndex = 22;
        Label_Head.Text = StringTable.Get(14936);
        Label_Head.TextAlign = ContentAlignment.MiddleCenter;
        Label_Head.Visible = false;
        // SearchForm
        AutoScaleDimensions = new SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(TableAccessor.IntAt(286), TableAccessor.IntAt(313));
        Controls.Add(TabControl_Results);
        Controls.Add(Panel_Main);
        Controls.Add(Panel_Bottom);
        Controls.Add(Label_Head);
        MinimumSize = new Size(TableAccessor.IntAt(314), TableAccessor.IntAt(284));
        Name = StringTable.Get(14975);
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = StringTable.Get(15762);
        FormClosing += new FormClosingEventHandler(SearchForm_FormClosing);
        Panel_Main.ResumeLayout(false);
        Panel_Main.PerformLayout();
        ((ISupportInitialize)DurationFilterTextbox).EndInit();
        Panel_Actions.ResumeLayout(false);
        Panel_DurationFilter.ResumeLayout(false);
        TabControl_Results.ResumeLayout(false);
        TabPage_Queries.ResumeLayout(false);
        SplitContainer_Queries.Panel1.ResumeLayout(false);
        SplitContainer_Queries.Panel2.ResumeLayout(false);
        ((ISupportInitialize)SplitContainer_Queries).EndInit();
        SplitContainer_Queries.ResumeLayout(false);
        ((ISupportInitialize)DataGridView_Search).EndInit();
        TabPage_TabContent.ResumeLayout(false);
        SplitContainer_TabContent.Panel1.ResumeLayout(false);
        SplitContainer_TabContent.Panel2.ResumeLayout(false);
        ((ISupportInitialize)SplitContainer_TabContent).EndInit();
        SplitContainer_TabContent.ResumeLayout(false);
        ((ISupportInitialize)DataGridView_TabContent).EndInit();
        TabPage_Browser.ResumeLayout(false);
        ResumeLayout(false);
    }

    /// <summary>
    /// Carries inputs from the UI thread to the worker and returns its results through e.Result.
    /// Each Search creates a new instance.
    /// </summary>
    private class SearchRequest {
        public DateTime StartDate;
        public DateTime EndDate;
        public Regex Pattern;
        public int TypeFilter;
        public int DurationFilter;
        public DataTable ResultTable;
        public IList<string> QueryMatches;
        public IList<string> TabMatches;
    }
}
