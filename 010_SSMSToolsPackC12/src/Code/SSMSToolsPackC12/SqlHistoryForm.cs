/*
 * Searches logged history files within a date range and shows what matched. A search click checks
 * the dates and builds a case-insensitive pattern, either raw or escaped. It then resets the UI,
 * packs the inputs into a SearchRequest and hands it to _bg. On the worker side, LoadDataWork runs
 * three stages in order (command XML files into a table, tab JSON files filtered by the pattern,
 * then tab contents) and checks for cancellation between them. _regexHighlight is shared between
 * that search and the rich-text highlighting. Closing the form stores the filter settings and
 * requests cancellation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed partial class SqlHistoryForm : Form
{
    private string _treeQueryStats = "";
    private string _treeTablesMostOften = "";
    private string _treeTablesLeastOften = "";
    /// <summary>
    /// Used only from LoadCommands and LoadTabFiles, so all of its file scanning happens on the
    /// worker side.
    /// </summary>
    private FileSearcher _fileSearcher;
    /// <summary>
    /// Runs the search. IsBusy blocks a second start, CancellationPending is polled between stages,
    /// and CancelAsync only raises that flag.
    /// </summary>
    private Triple _bg;
    /// <summary>
    /// Rebuilt at the start of each search and read later by HighlightRowsRichTextBox, so
    /// highlighting uses the pattern of the most recent started search.
    /// </summary>
    private Regex _regexHighlight;
    private IContainer components;
    private Panel bottomPanel;
    private Panel topPanel;
    private TextBox searchTextBox;
    private Button buttonCancelLoading;
    private Button ButtonSqlExport;
    private DateTimePicker dateEnd;
    private DateTimePicker dateStart;
    private Label dateSeparatorLabel;
    private LinkLabel infoLinkLabel;
    private Label searchLabel;
    private CheckBox filterRegexOnlyCheckBox;
    private TabControl tabControl;
    private TabPage tabPageSqlExportResults;
    private SplitContainer resultsSplitContainer;
    private DataGridView resultsGridView;
    private RichTextBox queryTextBox;
    private TabPage tabPageTabContents;
    private SplitContainer tabContentsSplitContainer;
    private DataGridView tabFilesGridView;
    private DataGridViewTextBoxColumn tabFileColumn;
    private RichTextBox executableTabBox;
    private TabPage tabPageSearchResults;
    private SearchResultsControl searchResultsControl;
    private Label label15Proposals;
    private Button tipButton;
    private ComboBox comboBoxMinutesBack;
    private NumericUpDown numericUpDownMinutesBack;
    private ComboBox comboBoxSqlFilterBy;
    private CheckBox checkBoxUseFilter;
    private Panel filterByPanel;
    private Panel minutesBackPanel;

    /// <summary>
    /// Returns one of 38 tip strings chosen at random. Entry 22 embeds the current time at the
    /// moment of the call.
    /// </summary>
    private string GetProposalsString()
    {
        const string trimmedNote = "For optimal performance in queries grid, trailing text is trimmed.";
        var tipsString = new[]
        {
            "Tip 1: Use double-click on a cell to show full content." + Environment.NewLine + trimmedNote,
            "Tip 2: You can reduce loading time by filtering on SQL command.",
            "Tip 3: Double clicking on a row will open the grid output JSON file." + Environment.NewLine + trimmedNote,
            "Tip 4: In all queries grid, there is a column named 'DurationSum'. It hold the total duration of the query across the day." + Environment.NewLine + trimmedNote,
            "Tip 5: Protect your data by encrypting SQL History folder using NTFS." + Environment.NewLine + trimmedNote,
            "Tip 6: Use duration in 'Generic text search' to find 'heavy' queries." + Environment.NewLine + trimmedNote,
            "Tip 7: The tabs content are saved as XML so only minimal space is being used." + Environment.NewLine + trimmedNote,
            "Tip 8: Use filter on 'UserName' if you share your SQL History folder with a colleague." + Environment.NewLine + trimmedNote,
            "Tip 9: Expand 'QueryStats' TreeView node to retrieve the most run queries and the last run time." + Environment.NewLine + trimmedNote,
            "Tip 10: Expand 'TablesMostOften' TreeView node to retrieve the 30 most often tables." + Environment.NewLine + trimmedNote,
            "Tip 11: Expand 'TablesLeastOften' TreeView node to retrieve the 30 least often tables." + Environment.NewLine + trimmedNote,
            "Tip 12: Double click on a query in 'QueryStats' TreeView node opens the logged query in grid view." + Environment.NewLine + trimmedNote,
            "Tip 13: Control + Scroll up or down to change result rows fonts size." + Environment.NewLine + trimmedNote,
            "Tip 14: In main queries grid, use 'Minutes' filter to retrieve queries for last X minutes" + Environment.NewLine + trimmedNote,
            "Tip 15: $v.Duration is the duration value in main queries grid." + Environment.NewLine + trimmedNote,
            "Tip 16: Use filter '$v.Duration>1000' to find queries that take longer than one second" + Environment.NewLine + trimmedNote,
            "Tip 17." + Environment.NewLine + trimmedNote,
            "Tip 18." + Environment.NewLine + trimmedNote,
            "Tip 19." + Environment.NewLine + trimmedNote,
            "Tip 20." + Environment.NewLine + trimmedNote,
            "Tip 21." + Environment.NewLine + trimmedNote,
            "Tip 22 (" + DateTime.Now.ToString() + ")" + Environment.NewLine + trimmedNote,
            "Tip 23." + Environment.NewLine + trimmedNote,
            "Tip 24." + Environment.NewLine + trimmedNote,
            "Tip 25." + Environment.NewLine + trimmedNote,
            "Tip 26." + Environment.NewLine + trimmedNote,
            "Tip 27." + Environment.NewLine + trimmedNote,
            "Tip 28." + Environment.NewLine + trimmedNote,
            "Tip 29." + Environment.NewLine + trimmedNote,
            "Tip 30." + Environment.NewLine + trimmedNote,
            "Tip 31." + Environment.NewLine + trimmedNote,
            "Tip 32." + Environment.NewLine + trimmedNote,
            "Tip 33." + Environment.NewLine + trimmedNote,
            "Tip 34." + Environment.NewLine + trimmedNote,
            "Tip 35." + Environment.NewLine + trimmedNote,
            "Tip 36." + Environment.NewLine + trimmedNote,
            "Tip 37." + Environment.NewLine + trimmedNote,
            "Tip 38." + Environment.NewLine + trimmedNote,
        };

        // The seed is the current millisecond (0 to 999), so two calls landing on the same
        // millisecond value pick the same tip. Next's upper bound is exclusive, giving indexes 0
        // to 37.
        return tipsString[new Random(DateTime.Now.Millisecond).Next(0, tipsString.Length)];
    }

    /// <summary>
    /// Rejects an inverted range before anything is reset. For example, start on the 5th and end on
    /// the 3rd shows a warning and refocuses the start picker. The Enter-key handlers call
    /// ExportSqlContributions directly, so this check runs only for the button.
    /// </summary>
    private void ButtonSqlExport_Click(object sender, EventArgs e)
    {
        if (dateStart.Value > dateEnd.Value)
        {
            MessageBox.Show("The start date is after the end date." + Environment.NewLine + "Please correct the date range.", "Date range", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            dateStart.Focus();
            return;
        }

        ExportSqlContributions();
    }

    private void ExportSqlContributions()
    {
        if (_bg.IsBusy) return; //do not allow user to stack more and more tasks...

        // In regex mode an invalid pattern throws ArgumentException. The return happens before the
        // reset below, so the previous results stay on screen.
        if (filterRegexOnlyCheckBox.Checked)
        {
            try
            {
                _regexHighlight = new Regex(searchTextBox.Text, RegexOptions.IgnoreCase);
            }
            catch (ArgumentException ex)
            {
                MessageBox.Show(ex.Message, "Regex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                searchTextBox.Focus();
                return;
            }
        }
        else
            _regexHighlight = new Regex(Regex.Escape(searchTextBox.Text), RegexOptions.IgnoreCase);

        // The tip is shown on the full-size overlay label while the tab control is hidden during
        // the search.
        label15Proposals.Text = GetProposalsString();

        //reset
        label15Proposals.Visible = true;
        // Only Cancel stays usable, and all earlier results are cleared so a new run never mixes
        // with old rows. Clearing queryTextBox fires its TextChanged highlight, which is why
        // _regexHighlight is assigned first.
        tabControl.Visible = false;
        ButtonSqlExport.Enabled = false;
        buttonCancelLoading.Enabled = true;
        searchResultsControl.ClearAll();
        tabFilesGridView.Rows.Clear();
        resultsGridView.DataSource = null;
        queryTextBox.DataBindings.Clear();
        queryTextBox.Text = "";
        executableTabBox.Text = "";
        tabControl.SelectedTab = tabPageSqlExportResults;

        // ModeIndex is -1 when the filter box is unchecked. Amount is the spinner value in
        // minutes: unit index 0 multiplies by 1440, index 1 by 60, and anything else (including
        // -1) by 1. For example, 3 days gives 4320, and the spinner maximum of 100 days gives
        // 144000.
        var parameters = new SearchRequest()
        {
            FromDate = dateStart.Value,
            ToDate = dateEnd.Value,
            Pattern = _regexHighlight,
            ModeIndex = checkBoxUseFilter.Checked ? comboBoxSqlFilterBy.SelectedIndex : -1,
            Amount = (int)numericUpDownMinutesBack.Value *
                     (comboBoxMinutesBack.SelectedIndex == 0 ? 60 * 24 :
                      comboBoxMinutesBack.SelectedIndex == 1 ? 60 : 1),
            Results = new DataTable(),
            FilePaths = new List<string>(),
            TabContents = new List<string>()
        };

        // The same request instance travels to the worker, is filled in place, and comes back as
        // the result.
        _bg.RunWorkerAsync(parameters);
    }

    /// <summary>
    /// Each exit path sets Result to the request. A cancelled run therefore still hands back its
    /// partially filled request, with skipped stages keeping the empty collections created at
    /// start.
    /// </summary>
    private void LoadDataWork(object workerSendingObj, DoWorkEventArgs workerEventArgs)
    {
        var queryLoadParameters = workerEventArgs.Argument as SearchRequest;
        LoadCommands(queryLoadParameters);

        if (_bg.CancellationPending == true)
        {
            workerEventArgs.Result = queryLoadParameters;
            return;
        }

        LoadTabFiles(queryLoadParameters);
        if (_bg.CancellationPending == true)
        {
            workerEventArgs.Result = queryLoadParameters;
            return;
        }

        LoadTabContents(queryLoadParameters);

        workerEventArgs.Result = queryLoadParameters;

    }

    /// <summary>
    /// Paints every cell whose text matches the given pattern dark red on white smoke, across all
    /// columns of every row.
    /// </summary>
    private void HighlightRows(Regex regex)
    {
        foreach (DataGridViewRow gridRow in resultsGridView.Rows)
        {
            foreach (DataGridViewCell cell in gridRow.Cells)
            {
                if (regex.IsMatch(cell.Value.ToString()))
                {
                    cell.Style.ForeColor = Color.DarkRed;
                    cell.Style.BackColor = Color.WhiteSmoke;
                }
            }
        }
    }

    /// <summary>
    /// Finds XML files under FileSaveMainPath for the range, then replaces the empty table with one
    /// built from them. The pattern, mode, minute amount and worker are passed along, so that step
    /// can also observe cancellation.
    /// </summary>
    private void LoadCommands(SearchRequest request)
    {
        if (_bg.CancellationPending) return;

        IList<string> files = _fileSearcher.FindFilesInDateRange(request.FromDate, request.ToDate,
                                                                  ActionLoggerSettings.GetInstance().FileSaveMainPath, "*.xml");
        if (_bg.CancellationPending) return;

        request.Results = _fileSearcher.BuildDataTable(files.ToArray(), request.Pattern, request.ModeIndex, request.Amount, _bg);
    }

    /// <summary>
    /// Same date-range scan over JSON files under TabContentSaveMainPath. Only files
    /// FilterFilesContaining keeps for the pattern end up in FilePaths.
    /// </summary>
    private void LoadTabFiles(SearchRequest request)
    {
        if (_bg.CancellationPending) return;

        IList<string> files = _fileSearcher.FindFilesInDateRange(request.FromDate, request.ToDate,
                                                                  ActionLoggerSettings.GetInstance().TabContentSaveMainPath, "*.json");
        if (_bg.CancellationPending) return;

        request.FilePaths = _fileSearcher.FilterFilesContaining(files, request.Pattern, _bg);
    }

    /// <summary>
    /// Requests cancellation once per run. The work stops at the next CancellationPending check,
    /// not immediately.
    /// </summary>
    private void buttonCancelLoading_Click(object sender, EventArgs e)
    {
        if (_bg.IsBusy && !_bg.CancellationPending)
            _bg.CancelAsync();
    }

    /// <summary>
    /// Bound to the start-date picker's KeyUp. KeyData must equal Enter exactly, so Shift+Enter or
    /// Ctrl+Enter does not start a search.
    /// </summary>
    private void ProcessCmdKey_ESC_KeyBoard(object o, KeyEventArgs keyEventArgs)
    {
        if (keyEventArgs.KeyData == Keys.Enter || keyEventArgs.KeyData == Keys.Enter)
            ExportSqlContributions();
    }

    /// <summary>
    /// Bound to the end-date picker's KeyUp, with the same exact-Enter rule.
    /// </summary>
    private void ProcessCmdKey_ESC_KeyBoard_ItemFilterOnly(object o, KeyEventArgs keyEventArgs)
    {
        if (keyEventArgs.KeyData == Keys.Enter || keyEventArgs.KeyData == Keys.Enter)
            ExportSqlContributions();
    }

    /// <summary>
    /// Bound to the search text box's KeyUp, with the same exact-Enter rule.
    /// </summary>
    private void ProcessCmdKey_Enter_KeyBoard_MinutesChanged(object o, KeyEventArgs keyEventArgs)
    {
        if (keyEventArgs.KeyData == Keys.Enter || keyEventArgs.KeyData == Keys.Enter)
            ExportSqlContributions();
    }

    /// <summary>
    /// Sorts by the clicked column. It keeps ascending when the grid's current order is ascending
    /// and uses descending in every other case, including when the grid is unsorted.
    /// </summary>
    private void resultsGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        var grid = sender as DataGridView;
        if (grid.SortOrder == SortOrder.Ascending)
            grid.Sort(resultsGridView.Columns[e.ColumnIndex], ListSortDirection.Ascending);
        else
            grid.Sort(resultsGridView.Columns[e.ColumnIndex], ListSortDirection.Descending);
    }

    /// <summary>
    /// Row index -1 is the header, so it is skipped. Column 0 holds a file path, and that file is
    /// read synchronously on the UI thread and then highlighted with the current pattern.
    /// </summary>
    private void tabFilesGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0) return;

        var grid = sender as DataGridView;
        grid.EndEdit();
        executableTabBox.Text = File.ReadAllText(grid[0, e.RowIndex].Value.ToString());
        HighlightRowsRichTextBox(executableTabBox);
    }

    /// <summary>
    /// Wired to queryTextBox.TextChanged, so every text change repaints the matches.
    /// </summary>
    private void SearchBox_AfterTextEdit(object sender, EventArgs e)
    {
        HighlightRowsRichTextBox(sender as RichTextBox);
    }

    /// <summary>
    /// First resets all text to black on white, then marks each match. For example, the pattern
    /// "sel" on "select sel" colors characters 0 to 2 and 7 to 9.
    /// </summary>
    private void HighlightRowsRichTextBox(RichTextBox textBox)
    {
        textBox.SelectAll();
        textBox.SelectionBackColor = Color.White;
        textBox.SelectionColor = Color.Black;
        var matches = _regexHighlight.Matches(textBox.Text);
        foreach (Match match in matches)
        {
            textBox.Select(match.Index, match.Length);
            textBox.SelectionBackColor = Color.DarkRed;
            textBox.SelectionColor = Color.WhiteSmoke;
        }
        // Collapses the selection to the start and restores plain colors, so the caret is left at
        // the start with no match left selected.
        textBox.Select(0, 0);
        textBox.SelectionBackColor = Color.White;
        textBox.SelectionColor = Color.Black;
    }

    /// <summary>
    /// Persists "filterIndex|amount|unitIndex", for example "1|100|0". An unselected combo writes
    /// -1 in its slot.
    /// </summary>
    private void contributionsSQl_FormClosing(object sender, FormClosingEventArgs e)
    {
        string str = string.Format("{0}|{1}|{2}", comboBoxSqlFilterBy.SelectedIndex, Convert.ToInt32(numericUpDownMinutesBack.Value), comboBoxMinutesBack.SelectedIndex);
        ActionLoggerSettings.GetInstance().QueryDurationFilterValues = str;

        // Lets a running search stop while the form closes.
        _bg.CancelAsync();
    }

    /// <summary>
    /// Column 2 values that are doubles get a tooltip in TimeSpan constant format, where 1500 ms
    /// shows as 00:00:01.5000000. Non-double values are left alone.
    /// </summary>
    private void ResultsGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        var gridView = sender as DataGridView;

        if (e.ColumnIndex == 2)
        {
            DataGridViewCell cell = gridView[e.ColumnIndex, e.RowIndex];
            if (!(cell.Value is double)) return;
            cell.ToolTipText = TimeSpan.FromMilliseconds(Convert.ToDouble(cell.Value)).ToString("c");

            return;
        }

        // Only column 0 is shortened. Text over 300 characters becomes its first 300 characters
        // plus " ...", with tabs turned into spaces, while the underlying data is unchanged.
        // Shorter text returns untouched, tabs included.
        if (!(e.ColumnIndex == 0)) return;

        var cellText = e.Value.ToString().Replace('\t', ' ');
        if (cellText.Length <= 300) return;

        e.Value = cellText.Substring(0, 300) + " ...";
        e.FormattingApplied = true;
    }

    /// <summary>
    /// The using block disposes the modal dialog after it closes.
    /// </summary>
    private void ExportToolOpen_Click(object sender, EventArgs e)
    {
        using (var frm = new MessageForm(GetProposalsString()))
            frm.ShowDialog();
    }

    /// <summary>
    /// Escape closes the form from any focused control, and returning true marks the key as
    /// handled. Closing then runs the FormClosing handler.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.Escape)
        {
            Close();
            return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// The three filter controls are enabled together. When unchecked, ModeIndex becomes -1, but
    /// Amount is still computed from the disabled spinner.
    /// </summary>
    private void checkBoxUseFilter_CheckedChanged(object sender, EventArgs e)
    {
        bool isChecked = (sender as CheckBox).Checked;
        comboBoxSqlFilterBy.Enabled = isChecked;
        numericUpDownMinutesBack.Enabled = isChecked;
        comboBoxMinutesBack.Enabled = isChecked;
    }

    /// <summary>
    /// Keeps the range ordered when focus leaves by pulling the end date forward. For example,
    /// start moved to the 10th while end is the 5th sets end to the 10th.
    /// </summary>
    private void dateStart_Leave(object sender, EventArgs e)
    {
        var picker = (DateTimePicker)sender;
        if (picker.Value > dateEnd.Value)
            dateEnd.Value = picker.Value;
    }

    /// <summary>
    /// Mirror of the start rule: an end earlier than the start drags the start back to it.
    /// </summary>
    private void dateEnd_Leave(object sender, EventArgs e)
    {
        var picker = (DateTimePicker)sender;
        if (picker.Value < dateStart.Value)
            dateStart.Value = picker.Value;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Filter controls start disabled until the Filter box is checked. The spinner is capped at 100
    /// and starts there. Enter on both date pickers and on the search box starts a search, and the
    /// searching label fills the whole client area but starts hidden.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle tabFilesCellStyle = new DataGridViewCellStyle();
        this.bottomPanel = new Panel();
        this.topPanel = new Panel();
        this.numericUpDownMinutesBack = new NumericUpDown();
        this.filterByPanel = new Panel();
        this.comboBoxSqlFilterBy = new ComboBox();
        this.minutesBackPanel = new Panel();
        this.comboBoxMinutesBack = new ComboBox();
        this.checkBoxUseFilter = new CheckBox();
        this.tipButton = new Button();
        this.searchTextBox = new TextBox();
        this.buttonCancelLoading = new Button();
        this.ButtonSqlExport = new Button();
        this.dateEnd = new DateTimePicker();
        this.dateStart = new DateTimePicker();
        this.dateSeparatorLabel = new Label();
        this.infoLinkLabel = new LinkLabel();
        this.searchLabel = new Label();
        this.filterRegexOnlyCheckBox = new CheckBox();
        this.tabControl = new TabControl();
        this.tabPageSqlExportResults = new TabPage();
        this.resultsSplitContainer = new SplitContainer();
        this.resultsGridView = new DataGridView();
        this.queryTextBox = new RichTextBox();
        this.tabPageTabContents = new TabPage();
        this.tabContentsSplitContainer = new SplitContainer();
        this.tabFilesGridView = new DataGridView();
        this.tabFileColumn = new DataGridViewTextBoxColumn();
        this.executableTabBox = new RichTextBox();
        this.tabPageSearchResults = new TabPage();
        this.searchResultsControl = new SearchResultsControl();
        this.label15Proposals = new Label();
        this.topPanel.SuspendLayout();
        ((ISupportInitialize)this.numericUpDownMinutesBack).BeginInit();
        this.filterByPanel.SuspendLayout();
        this.minutesBackPanel.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tabPageSqlExportResults.SuspendLayout();
        ((ISupportInitialize)this.resultsSplitContainer).BeginInit();
        this.resultsSplitContainer.Panel1.SuspendLayout();
        this.resultsSplitContainer.Panel2.SuspendLayout();
        this.resultsSplitContainer.SuspendLayout();
        ((ISupportInitialize)this.resultsGridView).BeginInit();
        this.tabPageTabContents.SuspendLayout();
        ((ISupportInitialize)this.tabContentsSplitContainer).BeginInit();
        this.tabContentsSplitContainer.Panel1.SuspendLayout();
        this.tabContentsSplitContainer.Panel2.SuspendLayout();
        this.tabContentsSplitContainer.SuspendLayout();
        ((ISupportInitialize)this.tabFilesGridView).BeginInit();
        this.tabPageSearchResults.SuspendLayout();
        this.SuspendLayout();
        // 
        // bottomPanel
        // 
        this.bottomPanel.BackColor = Color.FromArgb(0, 122, 204);
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new Point(0, 595);
        this.bottomPanel.Margin = new Padding(2);
        this.bottomPanel.Name = "bottomPanel";
        this.bottomPanel.Size = new Size(1000, 5);
        this.bottomPanel.TabIndex = 20;
        // 
        // topPanel
        // 
        this.topPanel.Controls.Add(this.numericUpDownMinutesBack);
        this.topPanel.Controls.Add(this.filterByPanel);
        this.topPanel.Controls.Add(this.minutesBackPanel);
        this.topPanel.Controls.Add(this.checkBoxUseFilter);
        this.topPanel.Controls.Add(this.tipButton);
        this.topPanel.Controls.Add(this.searchTextBox);
        this.topPanel.Controls.Add(this.buttonCancelLoading);
        this.topPanel.Controls.Add(this.ButtonSqlExport);
        this.topPanel.Controls.Add(this.dateEnd);
        this.topPanel.Controls.Add(this.dateStart);
        this.topPanel.Controls.Add(this.dateSeparatorLabel);
        this.topPanel.Controls.Add(this.infoLinkLabel);
        this.topPanel.Controls.Add(this.searchLabel);
        this.topPanel.Controls.Add(this.filterRegexOnlyCheckBox);
        this.topPanel.Dock = DockStyle.Top;
        this.topPanel.Location = new Point(0, 0);
        this.topPanel.Name = "topPanel";
        this.topPanel.Size = new Size(1000, 64);
        this.topPanel.TabIndex = 19;
        // 
        // numericUpDownMinutesBack
        // 
        this.numericUpDownMinutesBack.Enabled = false;
        this.numericUpDownMinutesBack.Location = new Point(415, 38);
        this.numericUpDownMinutesBack.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
        this.numericUpDownMinutesBack.Name = "numericUpDownMinutesBack";
        this.numericUpDownMinutesBack.Size = new Size(50, 20);
        this.numericUpDownMinutesBack.TabIndex = 6;
        this.numericUpDownMinutesBack.TextAlign = HorizontalAlignment.Center;
        this.numericUpDownMinutesBack.Value = new decimal(new int[] { 100, 0, 0, 0 });
        // 
        // filterByPanel
        // 
        this.filterByPanel.BorderStyle = BorderStyle.FixedSingle;
        this.filterByPanel.Controls.Add(this.comboBoxSqlFilterBy);
        this.filterByPanel.Location = new Point(330, 38);
        this.filterByPanel.Name = "filterByPanel";
        this.filterByPanel.Size = new Size(77, 20);
        this.filterByPanel.TabIndex = 18;
        // 
        // comboBoxSqlFilterBy
        // 
        this.comboBoxSqlFilterBy.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.comboBoxSqlFilterBy.BackColor = Color.White;
        this.comboBoxSqlFilterBy.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxSqlFilterBy.Enabled = false;
        this.comboBoxSqlFilterBy.FormattingEnabled = true;
        this.comboBoxSqlFilterBy.Items.AddRange(new object[] {
            "Option 1",
            "Option 2",
            "Option 3"});
        this.comboBoxSqlFilterBy.Location = new Point(-1, -1);
        this.comboBoxSqlFilterBy.Name = "comboBoxSqlFilterBy";
        this.comboBoxSqlFilterBy.Size = new Size(77, 21);
        this.comboBoxSqlFilterBy.TabIndex = 5;
        // 
        // minutesBackPanel
        // 
        this.minutesBackPanel.BorderStyle = BorderStyle.FixedSingle;
        this.minutesBackPanel.Controls.Add(this.comboBoxMinutesBack);
        this.minutesBackPanel.Location = new Point(470, 38);
        this.minutesBackPanel.Name = "minutesBackPanel";
        this.minutesBackPanel.Size = new Size(80, 20);
        this.minutesBackPanel.TabIndex = 17;
        // 
        // comboBoxMinutesBack
        // 
        this.comboBoxMinutesBack.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.comboBoxMinutesBack.BackColor = Color.White;
        this.comboBoxMinutesBack.DropDownStyle = ComboBoxStyle.DropDownList;
        this.comboBoxMinutesBack.Enabled = false;
        this.comboBoxMinutesBack.FormattingEnabled = true;
        this.comboBoxMinutesBack.Items.AddRange(new object[] {
            "Days",
            "Hours",
            "Minutes"});
        this.comboBoxMinutesBack.Location = new Point(-1, -1);
        this.comboBoxMinutesBack.Name = "comboBoxMinutesBack";
        this.comboBoxMinutesBack.Size = new Size(80, 21);
        this.comboBoxMinutesBack.TabIndex = 7;
        // 
        // checkBoxUseFilter
        // 
        this.checkBoxUseFilter.AutoSize = true;
        this.checkBoxUseFilter.Location = new Point(330, 16);
        this.checkBoxUseFilter.Name = "checkBoxUseFilter";
        this.checkBoxUseFilter.Size = new Size(120, 17);
        this.checkBoxUseFilter.TabIndex = 4;
        this.checkBoxUseFilter.Text = "Filter";
        this.checkBoxUseFilter.UseVisualStyleBackColor = true;
        this.checkBoxUseFilter.CheckedChanged += new EventHandler(this.checkBoxUseFilter_CheckedChanged);
        // 
        // tipButton
        // 
        this.tipButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.tipButton.BackColor = SystemColors.Control;
        this.tipButton.BackgroundImageLayout = ImageLayout.Center;
        this.tipButton.Location = new Point(910, 12);
        this.tipButton.Name = "tipButton";
        this.tipButton.Size = new Size(78, 40);
        this.tipButton.TabIndex = 86;
        this.tipButton.Text = "Tip";
        this.tipButton.UseVisualStyleBackColor = false;
        this.tipButton.Click += new EventHandler(this.ExportToolOpen_Click);
        // 
        // searchTextBox
        // 
        this.searchTextBox.Location = new Point(12, 38);
        this.searchTextBox.Name = "searchTextBox";
        this.searchTextBox.Size = new Size(300, 20);
        this.searchTextBox.TabIndex = 0;
        this.searchTextBox.KeyUp += new KeyEventHandler(this.ProcessCmdKey_Enter_KeyBoard_MinutesChanged);
        // 
        // buttonCancelLoading
        // 
        this.buttonCancelLoading.BackColor = SystemColors.Control;
        this.buttonCancelLoading.BackgroundImageLayout = ImageLayout.None;
        this.buttonCancelLoading.Enabled = false;
        this.buttonCancelLoading.Location = new Point(226, 15);
        this.buttonCancelLoading.Name = "buttonCancelLoading";
        this.buttonCancelLoading.Size = new Size(24, 20);
        this.buttonCancelLoading.TabIndex = 9;
        this.buttonCancelLoading.Text = "Cancel";
        this.buttonCancelLoading.UseVisualStyleBackColor = false;
        this.buttonCancelLoading.Click += new EventHandler(this.buttonCancelLoading_Click);
        // 
        // ButtonSqlExport
        // 
        this.ButtonSqlExport.BackColor = SystemColors.Control;
        this.ButtonSqlExport.BackgroundImageLayout = ImageLayout.Center;
        this.ButtonSqlExport.Location = new Point(196, 12);
        this.ButtonSqlExport.Name = "ButtonSqlExport";
        this.ButtonSqlExport.Size = new Size(24, 23);
        this.ButtonSqlExport.TabIndex = 8;
        this.ButtonSqlExport.Text = "Search";
        this.ButtonSqlExport.UseVisualStyleBackColor = false;
        this.ButtonSqlExport.Click += new EventHandler(this.ButtonSqlExport_Click);
        // 
        // dateEnd
        // 
        this.dateEnd.CustomFormat = "yyyy-MM-dd";
        this.dateEnd.Format = DateTimePickerFormat.Custom;
        this.dateEnd.Location = new Point(107, 12);
        this.dateEnd.Name = "dateEnd";
        this.dateEnd.Size = new Size(83, 20);
        this.dateEnd.TabIndex = 2;
        this.dateEnd.Value = new DateTime(2014, 12, 31, 0, 0, 0, 0);
        this.dateEnd.KeyUp += new KeyEventHandler(this.ProcessCmdKey_ESC_KeyBoard_ItemFilterOnly);
        this.dateEnd.Leave += new EventHandler(this.dateEnd_Leave);
        // 
        // dateStart
        // 
        this.dateStart.CustomFormat = "yyyy-MM-dd";
        this.dateStart.Format = DateTimePickerFormat.Custom;
        this.dateStart.Location = new Point(12, 12);
        this.dateStart.Name = "dateStart";
        this.dateStart.Size = new Size(83, 20);
        this.dateStart.TabIndex = 1;
        this.dateStart.Value = new DateTime(2014, 12, 31, 0, 0, 0, 0);
        this.dateStart.KeyUp += new KeyEventHandler(this.ProcessCmdKey_ESC_KeyBoard);
        this.dateStart.Leave += new EventHandler(this.dateStart_Leave);
        // 
        // dateSeparatorLabel
        // 
        this.dateSeparatorLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
        this.dateSeparatorLabel.Location = new Point(95, 12);
        this.dateSeparatorLabel.Name = "dateSeparatorLabel";
        this.dateSeparatorLabel.Size = new Size(12, 16);
        this.dateSeparatorLabel.TabIndex = 85;
        this.dateSeparatorLabel.Text = "-";
        this.dateSeparatorLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // infoLinkLabel
        // 
        this.infoLinkLabel.ActiveLinkColor = SystemColors.ControlText;
        this.infoLinkLabel.AutoSize = true;
        this.infoLinkLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
        this.infoLinkLabel.LinkArea = new LinkArea(0, 13);
        this.infoLinkLabel.LinkColor = SystemColors.ControlText;
        this.infoLinkLabel.Location = new Point(560, 41);
        this.infoLinkLabel.Name = "infoLinkLabel";
        this.infoLinkLabel.Size = new Size(100, 17);
        this.infoLinkLabel.TabIndex = 10;
        this.infoLinkLabel.TabStop = true;
        this.infoLinkLabel.Text = "Open settings";
        this.infoLinkLabel.UseCompatibleTextRendering = true;
        this.infoLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.infoLinkLabel_LinkClicked);
        // 
        // searchLabel
        // 
        this.searchLabel.AutoSize = true;
        this.searchLabel.Location = new Point(558, 18);
        this.searchLabel.Name = "searchLabel";
        this.searchLabel.Size = new Size(150, 13);
        this.searchLabel.TabIndex = 83;
        this.searchLabel.Text = "Search text";
        // 
        // filterRegexOnlyCheckBox
        // 
        this.filterRegexOnlyCheckBox.AutoSize = true;
        this.filterRegexOnlyCheckBox.FlatStyle = FlatStyle.Flat;
        this.filterRegexOnlyCheckBox.Location = new Point(260, 15);
        this.filterRegexOnlyCheckBox.Name = "filterRegexOnlyCheckBox";
        this.filterRegexOnlyCheckBox.Size = new Size(64, 17);
        this.filterRegexOnlyCheckBox.TabIndex = 3;
        this.filterRegexOnlyCheckBox.Text = "Regex";
        this.filterRegexOnlyCheckBox.UseVisualStyleBackColor = true;
        // 
        // tabControl
        // 
        this.tabControl.Controls.Add(this.tabPageSqlExportResults);
        this.tabControl.Controls.Add(this.tabPageTabContents);
        this.tabControl.Controls.Add(this.tabPageSearchResults);
        this.tabControl.Dock = DockStyle.Fill;
        this.tabControl.Location = new Point(0, 64);
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new Size(1000, 531);
        this.tabControl.TabIndex = 21;
        // 
        // tabPageSqlExportResults
        // 
        this.tabPageSqlExportResults.Controls.Add(this.resultsSplitContainer);
        this.tabPageSqlExportResults.Location = new Point(4, 22);
        this.tabPageSqlExportResults.Name = "tabPageSqlExportResults";
        this.tabPageSqlExportResults.Padding = new Padding(3);
        this.tabPageSqlExportResults.Size = new Size(992, 505);
        this.tabPageSqlExportResults.TabIndex = 0;
        this.tabPageSqlExportResults.Text = "Queries";
        this.tabPageSqlExportResults.UseVisualStyleBackColor = true;
        // 
        // resultsSplitContainer
        // 
        this.resultsSplitContainer.BorderStyle = BorderStyle.FixedSingle;
        this.resultsSplitContainer.Dock = DockStyle.Fill;
        this.resultsSplitContainer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        this.resultsSplitContainer.Location = new Point(3, 3);
        this.resultsSplitContainer.Name = "resultsSplitContainer";
        this.resultsSplitContainer.Orientation = Orientation.Horizontal;
        this.resultsSplitContainer.Panel1.Controls.Add(this.resultsGridView);
        this.resultsSplitContainer.Panel2.Controls.Add(this.queryTextBox);
        this.resultsSplitContainer.Size = new Size(986, 499);
        this.resultsSplitContainer.SplitterDistance = 300;
        this.resultsSplitContainer.TabIndex = 17;
        // 
        // resultsGridView
        // 
        this.resultsGridView.AllowUserToAddRows = false;
        this.resultsGridView.AllowUserToDeleteRows = false;
        this.resultsGridView.BackgroundColor = Color.White;
        this.resultsGridView.BorderStyle = BorderStyle.None;
        this.resultsGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.resultsGridView.Dock = DockStyle.Fill;
        this.resultsGridView.Location = new Point(0, 0);
        this.resultsGridView.MultiSelect = false;
        this.resultsGridView.Name = "resultsGridView";
        this.resultsGridView.ReadOnly = true;
        this.resultsGridView.RowHeadersVisible = false;
        this.resultsGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.resultsGridView.Size = new Size(984, 300);
        this.resultsGridView.TabIndex = 0;
        this.resultsGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(this.ResultsGridView_CellFormatting);
        this.resultsGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.resultsGridView_ColumnHeaderMouseClick);
        // 
        // queryTextBox
        // 
        this.queryTextBox.BackColor = Color.White;
        this.queryTextBox.BorderStyle = BorderStyle.None;
        this.queryTextBox.Dock = DockStyle.Fill;
        this.queryTextBox.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        this.queryTextBox.Location = new Point(0, 0);
        this.queryTextBox.Name = "queryTextBox";
        this.queryTextBox.ReadOnly = true;
        this.queryTextBox.Size = new Size(984, 193);
        this.queryTextBox.TabIndex = 16;
        this.queryTextBox.Text = "";
        this.queryTextBox.WordWrap = false;
        this.queryTextBox.TextChanged += new EventHandler(this.SearchBox_AfterTextEdit);
        // 
        // tabPageTabContents
        // 
        this.tabPageTabContents.Controls.Add(this.tabContentsSplitContainer);
        this.tabPageTabContents.Location = new Point(4, 22);
        this.tabPageTabContents.Name = "tabPageTabContents";
        this.tabPageTabContents.Padding = new Padding(3);
        this.tabPageTabContents.Size = new Size(992, 505);
        this.tabPageTabContents.TabIndex = 1;
        this.tabPageTabContents.Text = "Tabs";
        this.tabPageTabContents.UseVisualStyleBackColor = true;
        // 
        // tabContentsSplitContainer
        // 
        this.tabContentsSplitContainer.BorderStyle = BorderStyle.FixedSingle;
        this.tabContentsSplitContainer.Dock = DockStyle.Fill;
        this.tabContentsSplitContainer.Location = new Point(3, 3);
        this.tabContentsSplitContainer.Name = "tabContentsSplitContainer";
        this.tabContentsSplitContainer.Panel1.Controls.Add(this.tabFilesGridView);
        this.tabContentsSplitContainer.Panel2.Controls.Add(this.executableTabBox);
        this.tabContentsSplitContainer.Size = new Size(986, 499);
        this.tabContentsSplitContainer.SplitterDistance = 400;
        this.tabContentsSplitContainer.TabIndex = 18;
        // 
        // tabFilesGridView
        // 
        this.tabFilesGridView.AllowUserToAddRows = false;
        this.tabFilesGridView.AllowUserToDeleteRows = false;
        this.tabFilesGridView.AllowUserToResizeRows = false;
        this.tabFilesGridView.BackgroundColor = Color.White;
        this.tabFilesGridView.BorderStyle = BorderStyle.None;
        this.tabFilesGridView.CausesValidation = false;
        this.tabFilesGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.tabFileColumn});
        tabFilesCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        tabFilesCellStyle.BackColor = Color.White;
        tabFilesCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        tabFilesCellStyle.ForeColor = SystemColors.ControlText;
        tabFilesCellStyle.SelectionBackColor = SystemColors.Highlight;
        tabFilesCellStyle.SelectionForeColor = SystemColors.HighlightText;
        tabFilesCellStyle.WrapMode = DataGridViewTriState.False;
        this.tabFilesGridView.DefaultCellStyle = tabFilesCellStyle;
        this.tabFilesGridView.Dock = DockStyle.Fill;
        this.tabFilesGridView.Location = new Point(0, 0);
        this.tabFilesGridView.MultiSelect = false;
        this.tabFilesGridView.Name = "tabFilesGridView";
        this.tabFilesGridView.RowHeadersVisible = false;
        this.tabFilesGridView.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        this.tabFilesGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.tabFilesGridView.Size = new Size(400, 497);
        this.tabFilesGridView.TabIndex = 1;
        this.tabFilesGridView.CellEnter += new DataGridViewCellEventHandler(this.tabFilesGridView_CellEnter);
        // 
        // tabFileColumn
        // 
        this.tabFileColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        this.tabFileColumn.HeaderText = "File";
        this.tabFileColumn.Name = "tabFileColumn";
        this.tabFileColumn.ReadOnly = true;
        // 
        // executableTabBox
        // 
        this.executableTabBox.BackColor = Color.White;
        this.executableTabBox.BorderStyle = BorderStyle.None;
        this.executableTabBox.Dock = DockStyle.Fill;
        this.executableTabBox.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.executableTabBox.Location = new Point(0, 0);
        this.executableTabBox.Name = "executableTabBox";
        this.executableTabBox.ReadOnly = true;
        this.executableTabBox.Size = new Size(580, 497);
        this.executableTabBox.TabIndex = 17;
        this.executableTabBox.Text = "";
        // 
        // tabPageSearchResults
        // 
        this.tabPageSearchResults.Controls.Add(this.searchResultsControl);
        this.tabPageSearchResults.Location = new Point(4, 22);
        this.tabPageSearchResults.Name = "tabPageSearchResults";
        this.tabPageSearchResults.Size = new Size(992, 505);
        this.tabPageSearchResults.TabIndex = 2;
        this.tabPageSearchResults.Text = "Summary";
        this.tabPageSearchResults.UseVisualStyleBackColor = true;
        // 
        // searchResultsControl
        // 
        this.searchResultsControl.Dock = DockStyle.Fill;
        this.searchResultsControl.Location = new Point(0, 0);
        this.searchResultsControl.Name = "searchResultsControl";
        this.searchResultsControl.Size = new Size(992, 505);
        this.searchResultsControl.TabIndex = 0;
        // 
        // label15Proposals
        // 
        this.label15Proposals.BackColor = Color.White;
        this.label15Proposals.Dock = DockStyle.Fill;
        this.label15Proposals.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.label15Proposals.ForeColor = Color.DarkRed;
        this.label15Proposals.Location = new Point(0, 0);
        this.label15Proposals.Name = "label15Proposals";
        this.label15Proposals.Size = new Size(1000, 600);
        this.label15Proposals.TabIndex = 22;
        this.label15Proposals.Text = "Searching...";
        this.label15Proposals.TextAlign = ContentAlignment.MiddleCenter;
        this.label15Proposals.Visible = false;
        // 
        // SqlHistoryForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(1000, 600);
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.topPanel);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.label15Proposals);
        this.MinimumSize = new Size(800, 300);
        this.Name = "SqlHistoryForm";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "SQL History";
        this.FormClosing += new FormClosingEventHandler(this.contributionsSQl_FormClosing);
        this.topPanel.ResumeLayout(false);
        this.topPanel.PerformLayout();
        ((ISupportInitialize)this.numericUpDownMinutesBack).EndInit();
        this.filterByPanel.ResumeLayout(false);
        this.minutesBackPanel.ResumeLayout(false);
        this.tabControl.ResumeLayout(false);
        this.tabPageSqlExportResults.ResumeLayout(false);
        this.resultsSplitContainer.Panel1.ResumeLayout(false);
        this.resultsSplitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)this.resultsSplitContainer).EndInit();
        this.resultsSplitContainer.ResumeLayout(false);
        ((ISupportInitialize)this.resultsGridView).EndInit();
        this.tabPageTabContents.ResumeLayout(false);
        this.tabContentsSplitContainer.Panel1.ResumeLayout(false);
        this.tabContentsSplitContainer.Panel2.ResumeLayout(false);
        ((ISupportInitialize)this.tabContentsSplitContainer).EndInit();
        this.tabContentsSplitContainer.ResumeLayout(false);
        ((ISupportInitialize)this.tabFilesGridView).EndInit();
        this.tabPageSearchResults.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Carries search inputs to the worker and its outputs back. The output collections start
    /// empty, so any stage skipped by cancellation leaves an empty collection rather than null.
    /// </summary>
    private class SearchRequest
    {
        public DateTime FromDate;
        public DateTime ToDate;
        public Regex Pattern;
        /// <summary>
        /// -1 means no filter mode; otherwise it is the combo index.
        /// </summary>
        public int ModeIndex;
        /// <summary>
        /// Look-back span in minutes, after the unit conversion.
        /// </summary>
        public int Amount;
        public DataTable Results;
        public IList<string> FilePaths;
        public IList<string> TabContents;
    }
}
