/*
 * Searches saved history files for a date range and a pattern, and shows the hits in a tabbed
 * window. Start checks the date order and RefreshUI builds the Regex, clears the old results, puts
 * up a waiting phrase and hands a SearchArguments object to the worker in _bgw. _bgw_DoWork fills
 * that same object in two passes: XML files under FileSaveMainPath, then text files under
 * TabContentSaveMainPath. It checks for cancellation between passes and returns the object as the
 * result. The Regex kept in _pattern is shared state: RefreshUI sets it, and filterRichTextBox
 * reads it again to highlight matches in the text boxes.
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
using PostSharp.Patterns.Diagnostics;
using SSMSToolsPackFeatures.SqlHistory;

[Log]
internal sealed partial class HistorySearchForm : Form
{
    private String _searchTerm;
    private String _fileFilter;
    private String _contentFilter;
    private FileSearcher _fileSearcher;
    private Couple _bgw;
    /// <summary>
    /// Replaced on every search by RefreshUI and read later by filterRichTextBox, so text shown
    /// after a search is highlighted with that search's pattern.
    /// </summary>
    private Regex _pattern;

    /// <summary>
    /// Holds designer components and is disposed in Dispose when it is non-null.
    /// </summary>
    private IContainer components;
    private Panel bottomPanel;
    private Panel topPanel;
    private TextBox searchFilterTextBox;
    private Button cancelButton;
    private Button searchButton;
    private DateTimePicker dateTimeMax;
    private DateTimePicker dateTimeMin;
    private Label dateSeparatorLabel;
    private LinkLabel settingsLinkLabel;
    private Label hintLabel;
    private CheckBox caseInsensitiveTTSearch;
    private TabControl tabMain;
    private TabPage tabExecutions;
    private SplitContainer executionsSplitContainer;
    private DataGridView dataGridView1;
    private RichTextBox contentRichTextBox;
    private TabPage tabContentPage;
    private SplitContainer tabContentSplitContainer;
    private DataGridView tabContentGridView;
    private DataGridViewTextBoxColumn fileColumn;
    private RichTextBox tabContentRichTextBox;
    private TabPage tabHighlight;
    private HighlightViewer historyViewer;
    private Label ViewResultCount;
    private Button phraseButton;

    /// <summary>
    /// Returns one entry of a fixed list of strings for the full-window waiting label and for the
    /// "?" button's message box.
    /// </summary>
    private string GetSearchPhrase()
    {
        string phrase = null;
        int phraseRandomIndex;
        string footer = "Searching, please wait...";

        // The array is rebuilt on each call, so the entry that embeds DateTime.Now shows the time
        // of this call.
        String[] searchPhrases = new string[] {
            "1) A huge and crowded library in a small village." + Environment.NewLine + "   Is it better than the fabulous City Library ?" + Environment.NewLine + footer,
            "2) That question, I think, can be discussed." + Environment.NewLine + "   One could argue in two ways...",
            "3) I am not so sure that R. L. Stevenson wrote very much with his feet Still:" + Environment.NewLine + "   A) He follows in the Footsteps of (i.e., continues the work of) William Hazlitt and Squirrel Nutfuts of Bowling Green." + Environment.NewLine + footer,
            "4) Hazlitt and Squirrel took thousands of steps around the town" + Environment.NewLine + "   of Cambridge when they were young. All over the town." + Environment.NewLine + footer,
            "5) An amusing sort of a little book, Cycling to Stratford by Hogpen," + Environment.NewLine + "   (ten shillings and sixpence, published by Squeers & Sons)." + Environment.NewLine + footer,
            "6) A book that was a good deal witty in its day," + Environment.NewLine + "   & is still readable... even walkeable-along-to." + Environment.NewLine + footer,
            "7) This was in 1856, - so as you see, it appeared in the Golden Age of Hogpen." + Environment.NewLine + "    1899 was the Bronze Age. There hasn't been so much since." + Environment.NewLine + footer,
            "8) It may seem very strange that, in 1900 Hogpen was able to devote much time to cycling in October to Stratford." + Environment.NewLine + footer,
            "9) The cost of a month, in the city library." + Environment.NewLine + "   He was a tall thin man, with little moustache and eye-glasses..." + Environment.NewLine + footer,
            "10)   As he lived (with a housekeeper, whose grandchildren occasionally visited her at Cambridge Lodge) in a village," + Environment.NewLine +
                "    he used it very much, and knew a lot of other people who used it. " + Environment.NewLine + footer,
            "11)   He was a very pleasant, quiet, cautious, chatty, acquainted-with everybody sort of a man." + Environment.NewLine +
            "And he had thousands of friends (the sort of people mentioned in Have You Dropped A Model?) with whom he had played." + Environment.NewLine + footer,
            "12)   He seldom said enough to show anyone where the faults in books came in;(1)" + Environment.NewLine +
            "but somehow he said enough to show that " + Environment.NewLine +
                "he " + Environment.NewLine + "could" + Environment.NewLine + "have" + Environment.NewLine + footer,
            "13)   and if I had had to write a detective story during his lifetime" + Environment.NewLine +
                "I should have certainly forwarded the first draft (but never the final copy) to the above-mentioned Squirrel Nutfuts." + Environment.NewLine + footer,
            "14)   How delightful were the placid and chatty afternoons in his room." + Environment.NewLine +
            "This one had an easy chair and was dignified some other horrid but Bumstead could manage without it.     Often drifting towards Lit. Talk," + Environment.NewLine + footer,
            "15)   then Squirrel would hover round somewhere and drift back again,  and probably next day at breakfast he would say," + Environment.NewLine +
            "'A very clever point *wa:s* that în The &c. yes-what*e*ver your friend said about that there sort of curious allusion'." + Environment.NewLine + footer,
            "16)   Round a table on which were tea things and books of reference and keys and so on -" + Environment.NewLine + footer,
            "17)   None of them were printed because I have a feeling that this sort of book is meant to be read from the earliest pages;" + Environment.NewLine + footer,
            "18)   that in fact this one is and that no one can really begin *Dodo* until they have written an essay about Dr. Squirrel Nutfuts;" + Environment.NewLine + footer,
            "19)   and if they have not, then why *did* they?!" + Environment.NewLine + footer,
            "20) Occasionally we washed in an easy chair which indeed was part of the trouble." + Environment.NewLine + footer,
            "21) Everything was part of the trouble." + Environment.NewLine + footer,
            "It is now " + DateTime.Now.ToString() + " and the search is still running." + Environment.NewLine + footer,
            "22) Therefore, most tables at the library were of this wide and complicated sort.  Extra surfaces are of admirable use to the amateur conjurer." + Environment.NewLine + footer,
            "23) It is necessary to know at all times where any books you have been using are.  Very important indeed to do this." + Environment.NewLine + footer,
            "24) At some times you will be talking so much that you forget everything you ought not to forget." + Environment.NewLine + footer,
            "25) *You* probably know it yourself from experience." + Environment.NewLine + footer,
            "26) Clearly therefore a room should be unobstructed, undistracted and bathed in a comfortable light." + Environment.NewLine + footer,
            "27) If this is not possible the papers should have a litter about them which *looks* as if you were working-" + Environment.NewLine + footer,
            "28) - but not so much work as to interfere with your conversation." + Environment.NewLine + footer,
            "29) This is not so difficult as it seems to be." + Environment.NewLine + footer,
            "30) This work you will find excellent as it makes the night sounds of Cambridge seem very loud." + Environment.NewLine + footer,
            "31) You are to understand that some of the paper manufacturers & wholesale suppliers always give you, for the quite moderate cost of £1 per ream, a better quality of air than the other companies - assuming you take the big ones which are 21 x 17 - Are popular now because most people *have* to use them now." + Environment.NewLine + footer,
            "32) The air on the whole is poor before the 1860 date." + Environment.NewLine + footer,
            "33) How pleasant that it should be the Southampton St. book that began it -" + Environment.NewLine + footer,
            "34) It was Nutfuts' rule." + Environment.NewLine + "   No Wh*ists* on Thursdays: and Hogpen* on the square table." + Environment.NewLine + footer,
            "35) The catalogue was never quite finished." + Environment.NewLine + footer,
            "36) Somebody always had the book you wanted." + Environment.NewLine + footer,
            "37) The reading room closed at six sharp." + Environment.NewLine + footer,
        };

        // The seed is the current millisecond (0 to 999), and Next's upper bound is exclusive, so
        // any index from 0 to Length - 1 can be picked.
        phraseRandomIndex = new Random(DateTime.Now.Millisecond).Next(0, searchPhrases.Length);
        phrase = searchPhrases[phraseRandomIndex];

        return phrase;
    }

    private void Start(object sender, EventArgs e)
    {
        // A start date later than the end date is refused before any work begins, and focus goes
        // back to the start picker.
        if (dateTimeMin.Value > dateTimeMax.Value)
        {
            MessageBox.Show("StartDate has to be less than EndDate" + Environment.NewLine + "Please correct the date range.", "Invalid Date Range", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            dateTimeMin.Focus();
            return;
        }

        RefreshUI();
    }

    private void RefreshUI()
    {
        // While a search is running, this call does nothing, so a repeated click or Enter cannot
        // start a second run on the same worker.
        if (_bgw.IsBusy != true)
        {
            // Start the background operation.

            if (caseInsensitiveTTSearch.Checked == true)
            {
                try
                {
                    // With the box checked, the text is taken as a regular expression; an invalid
                    // one throws ArgumentException, which is shown, and the search is dropped.
                    _pattern = new Regex(searchFilterTextBox.Text, RegexOptions.IgnoreCase);
                }
                catch (ArgumentException ex)
                {
                    MessageBox.Show(ex.Message, "Invalid Regex", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    searchFilterTextBox.Focus();
                    return;
                }
            }
            else
            {
                // Unchecked, the text is escaped and matched literally, so "a.b" matches only
                // "a.b" and not "axb". Both branches ignore case.
                _pattern = new Regex(Regex.Escape(searchFilterTextBox.Text), RegexOptions.IgnoreCase);
            }

            // The label is docked to fill the form; hiding tabMain leaves the waiting phrase as
            // the only thing visible during the search.
            this.ViewResultCount.Text = GetSearchPhrase();
            this.ViewResultCount.Visible = true;
            this.tabMain.Visible = false;

            // Results of the previous search are cleared from both tabs and the highlight viewer
            // before the new run starts.
            this.tabContentGridView.Rows.Clear();
            this.contentRichTextBox.Text = "";
            this.contentRichTextBox.DataBindings.Clear();
            this.tabContentRichTextBox.Text = "";
            dataGridView1.DataSource = null;

            // Only Cancel stays usable while the worker runs.
            cancelButton.Enabled = true;
            searchButton.Enabled = false;

            this.tabMain.SelectedTab = tabExecutions;
            this.historyViewer.ClearAll();

            // Each run gets a fresh table and fresh lists, so nothing from an earlier run is
            // shared with the worker.
            var param = new SearchArguments();
            param.startDate = dateTimeMin.Value;
            param.endDate = dateTimeMax.Value;
            param.pattern = _pattern;
            param.resultTable = new DataTable();
            param.tabContentLines = new List<string>();
            param.matchedNames = new List<string>();

            _bgw.RunWorkerAsync(param);
        }
    }

    private void _bgw_DoWork(object sender, DoWorkEventArgs e)
    {
        SearchArguments _param = e.Argument as SearchArguments;

        // Assign the result of the computation
        // to the Result property of the DoWorkEventArgs
        // object. This is will be available to the 
        // RunWorkerCompleted eventhandler.

        _fetchFileContentData(_param); // heavy fetch!
        // After each pass a pending cancel stops the work early, but e.Result is still set, so
        // whatever was gathered so far is passed on.
        if (_bgw.CancellationPending)
        {
            e.Result = _param;
            return;
        }

        _fetchTabContentData(_param);
        if (_bgw.CancellationPending)
        {
            e.Result = _param;
            return;
        }

        _prepDataTableState(_param);
        e.Result = _param;
    }

    /// <summary>
    /// Writes its result into _param.resultTable, replacing the empty table created in RefreshUI;
    /// on cancellation that empty table stays.
    /// </summary>
    private void _fetchFileContentData(SearchArguments _param)
    {
        if (_bgw.CancellationPending)
        {
            return;
        }

        // Only *.xml files under the main save path that fall in the chosen date range are listed;
        // the worker is passed to BuildTable along with the pattern.
        IList<string> files = _fileSearcher.FilesInDateRange(_param.startDate, _param.endDate, ActionLoggerSettings.Instance().FileSaveMainPath, "*.xml");
        if (_bgw.CancellationPending)
        {
            return;
        }

        _param.resultTable = _fileSearcher.BuildTable(files.ToArray(), _param.pattern, _bgw);
    }

    private void _fetchTabContentData(SearchArguments _param)
    {
        if (_bgw.CancellationPending)
        {
            return;
        }

        // Same steps as the XML pass, but for *.txt files under the tab content path; the result
        // replaces the empty list in _param.tabContentLines.
        IList<string> files = _fileSearcher.FilesInDateRange(_param.startDate, _param.endDate, ActionLoggerSettings.Instance().TabContentSaveMainPath, "*.txt");
        if (_bgw.CancellationPending)
        {
            return;
        }

        _param.tabContentLines = _fileSearcher.FilterFilesByContent(files, _param.pattern, _bgw);
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
        // A cancel is requested only while the worker is busy and no cancel is already pending.
        if (_bgw.IsBusy)
        {
            if (!_bgw.CancellationPending)
            {
                _bgw.CancelAsync();
            }
        }
    }

    private void dateTimeMin_KeyUp(object sender, KeyEventArgs e)
    {
        // Enter goes straight to RefreshUI, not through Start and its date order check; the Leave
        // handlers below are what keep the two dates ordered.
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
        {
            RefreshUI();
        }
    }

    private void dateTimeMax_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
        {
            RefreshUI();
        }
    }

    private void searchFilterTextBox_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Enter || e.KeyData == Keys.Return)
        {
            RefreshUI();
        }
    }

    /// <summary>
    /// Only column 0 is changed: tabs become spaces and text over 280 characters is cut to 280 plus
    /// "...", so a 300-character query shows 283 characters. Values of 280 characters or fewer are
    /// left as they are, tabs included.
    /// </summary>
    private void _dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // Replace tabs - Display the first couple hundred characters of SQL file content
        if (e.ColumnIndex == 0)
        {
            var child = (e.Value.ToString()).Replace('\t', ' ');
            if (child.Length > 280)
            {
                e.Value = child.Substring(0, 280) + "...";
                e.FormattingApplied = true;
            }
        }
    }

    /// <summary>
    /// The grid's current SortOrder picks the direction. Ascending sorts the clicked column
    /// ascending again; None or Descending sorts it descending.
    /// </summary>
    private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        DataGridView _DataGridView = sender as DataGridView;
        if (_DataGridView.SortOrder == SortOrder.Ascending)
            _DataGridView.Sort(dataGridView1.Columns[e.ColumnIndex], System.ComponentModel.ListSortDirection.Ascending);
        else
            _DataGridView.Sort(dataGridView1.Columns[e.ColumnIndex], System.ComponentModel.ListSortDirection.Descending);
    }

    /// <summary>
    /// Marks each cell whose text matches the pattern with dark red text on a white-smoke
    /// background. Cells that do not match keep their current style.
    /// </summary>
    private void filterContent(Regex pattern)
    {
        foreach (DataGridViewRow r in dataGridView1.Rows)    //traverse through columns of all row
        {
            foreach (DataGridViewCell c in r.Cells)
            {
                if (pattern.IsMatch(c.Value.ToString()))       // match found!
                {
                    c.Style.ForeColor = Color.DarkRed;
                    c.Style.BackColor = Color.WhiteSmoke;
                }
            }
        }
    }

    /// <summary>
    /// RowIndex is negative for the column header, which has no file to load.
    /// </summary>
    private void tabContentGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0) return;

        var _dataGridView = sender as DataGridView;
        // Any pending edit is committed before column 0 is read as a file path.
        _dataGridView.EndEdit();

        // This box has no TextChanged handler, unlike contentRichTextBox, so highlighting is run
        // here after the file text is loaded.
        tabContentRichTextBox.Text = File.ReadAllText(_dataGridView[0, e.RowIndex].Value.ToString());
        filterRichTextBox(tabContentRichTextBox);
    }

    private void contentRichTextBox_TextChanged(object sender, EventArgs e)
    {
        filterRichTextBox(sender as RichTextBox);
    }

    /// <summary>
    /// Needs _pattern to be set by RefreshUI first. The whole text is reset to black on white, then
    /// each match is painted white-smoke on dark red.
    /// </summary>
    private void filterRichTextBox(RichTextBox _contentRichTextBox)
    {
        _contentRichTextBox.SelectAll();
        _contentRichTextBox.SelectionColor = Color.Black;
        _contentRichTextBox.SelectionBackColor = Color.White;

        foreach (Match match in _pattern.Matches(_contentRichTextBox.Text))
        {
            _contentRichTextBox.Select(match.Index, match.Length);
            _contentRichTextBox.SelectionBackColor = Color.DarkRed;
            _contentRichTextBox.SelectionColor = Color.WhiteSmoke;
        }

        // The selection is collapsed to the start so no text is left selected, and the default
        // colors are set again at the caret.
        _contentRichTextBox.Select(0, 0);
        _contentRichTextBox.SelectionColor = Color.Black;
        _contentRichTextBox.SelectionBackColor = Color.White;
    }

    private void HistorySearchForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Requested whether or not a search is running; the form closes without waiting for the
        // worker.
        _bgw.CancelAsync();
    }

    private void phraseButton_Click(object sender, EventArgs e)
    {
        using (MessageForm messageForm = new MessageForm(GetSearchPhrase()))
        {
            messageForm.ShowDialog();
        }
    }

    /// <summary>
    /// Escape closes the form from any control, as the hint label says; returning true marks the
    /// key as handled.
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
    /// When focus leaves the start picker on a value later than the end, the end date moves up to
    /// match. For example, a start of 2012-01-05 with an end of 2012-01-01 makes the end
    /// 2012-01-05.
    /// </summary>
    private void dateTimeMin_Leave(object sender, EventArgs e)
    {
        DateTimePicker picker = (DateTimePicker)sender;
        if (picker.Value > dateTimeMax.Value)
        {
            dateTimeMax.Value = picker.Value;
        }
    }

    /// <summary>
    /// The mirror case: an end date earlier than the start pulls the start date back to it.
    /// </summary>
    private void dateTimeMax_Leave(object sender, EventArgs e)
    {
        DateTimePicker picker = (DateTimePicker)sender;
        if (picker.Value < dateTimeMin.Value)
        {
            dateTimeMin.Value = picker.Value;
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
    /// Builds the layout and wires every event handler used above; the waiting label starts hidden
    /// and Cancel starts disabled.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        this.bottomPanel = new Panel();
        this.topPanel = new Panel();
        this.phraseButton = new Button();
        this.searchFilterTextBox = new TextBox();
        this.cancelButton = new Button();
        this.searchButton = new Button();
        this.dateTimeMax = new DateTimePicker();
        this.dateTimeMin = new DateTimePicker();
        this.dateSeparatorLabel = new Label();
        this.settingsLinkLabel = new LinkLabel();
        this.hintLabel = new Label();
        this.caseInsensitiveTTSearch = new CheckBox();
        this.tabMain = new TabControl();
        this.tabExecutions = new TabPage();
        this.executionsSplitContainer = new SplitContainer();
        this.dataGridView1 = new DataGridView();
        this.contentRichTextBox = new RichTextBox();
        this.tabContentPage = new TabPage();
        this.tabContentSplitContainer = new SplitContainer();
        this.tabContentGridView = new DataGridView();
        this.fileColumn = new DataGridViewTextBoxColumn();
        this.tabContentRichTextBox = new RichTextBox();
        this.tabHighlight = new TabPage();
        this.historyViewer = new HighlightViewer();
        this.ViewResultCount = new Label();
        this.topPanel.SuspendLayout();
        this.tabMain.SuspendLayout();
        this.tabExecutions.SuspendLayout();
        this.executionsSplitContainer.Panel1.SuspendLayout();
        this.executionsSplitContainer.Panel2.SuspendLayout();
        this.executionsSplitContainer.SuspendLayout();
        ((ISupportInitialize)(this.dataGridView1)).BeginInit();
        this.tabContentPage.SuspendLayout();
        this.tabContentSplitContainer.Panel1.SuspendLayout();
        this.tabContentSplitContainer.Panel2.SuspendLayout();
        this.tabContentSplitContainer.SuspendLayout();
        ((ISupportInitialize)(this.tabContentGridView)).BeginInit();
        this.tabHighlight.SuspendLayout();
        this.SuspendLayout();
        // 
        // bottomPanel
        // 
        this.bottomPanel.BackColor = Color.FromArgb(0, 102, 153);
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new Point(0, 557);
        this.bottomPanel.Margin = new Padding(2);
        this.bottomPanel.Name = "bottomPanel";
        this.bottomPanel.Size = new Size(884, 5);
        this.bottomPanel.TabIndex = 106;
        // 
        // topPanel
        // 
        this.topPanel.Controls.Add(this.phraseButton);
        this.topPanel.Controls.Add(this.searchFilterTextBox);
        this.topPanel.Controls.Add(this.cancelButton);
        this.topPanel.Controls.Add(this.searchButton);
        this.topPanel.Controls.Add(this.dateTimeMax);
        this.topPanel.Controls.Add(this.dateTimeMin);
        this.topPanel.Controls.Add(this.dateSeparatorLabel);
        this.topPanel.Controls.Add(this.settingsLinkLabel);
        this.topPanel.Controls.Add(this.hintLabel);
        this.topPanel.Controls.Add(this.caseInsensitiveTTSearch);
        this.topPanel.Dock = DockStyle.Top;
        this.topPanel.Location = new Point(0, 0);
        this.topPanel.Name = "topPanel";
        this.topPanel.Size = new Size(884, 60);
        this.topPanel.TabIndex = 105;
        // 
        // phraseButton
        // 
        this.phraseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.phraseButton.BackColor = SystemColors.Control;
        this.phraseButton.BackgroundImageLayout = ImageLayout.Center;
        this.phraseButton.Location = new Point(800, 12);
        this.phraseButton.Name = "phraseButton";
        this.phraseButton.Size = new Size(72, 23);
        this.phraseButton.TabIndex = 11;
        this.phraseButton.Text = "?";
        this.phraseButton.UseVisualStyleBackColor = false;
        this.phraseButton.Click += new EventHandler(this.phraseButton_Click);
        // 
        // searchFilterTextBox
        // 
        this.searchFilterTextBox.Location = new Point(12, 38);
        this.searchFilterTextBox.Name = "searchFilterTextBox";
        this.searchFilterTextBox.Size = new Size(437, 20);
        this.searchFilterTextBox.TabIndex = 0;
        this.searchFilterTextBox.KeyUp += new KeyEventHandler(this.searchFilterTextBox_KeyUp);
        // 
        // cancelButton
        // 
        this.cancelButton.BackColor = SystemColors.Control;
        this.cancelButton.BackgroundImageLayout = ImageLayout.None;
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Enabled = false;
        this.cancelButton.Location = new Point(552, 15);
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Size = new Size(75, 23);
        this.cancelButton.TabIndex = 9;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = false;
        this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
        // 
        // searchButton
        // 
        this.searchButton.BackColor = SystemColors.Control;
        this.searchButton.BackgroundImageLayout = ImageLayout.Center;
        this.searchButton.Location = new Point(471, 12);
        this.searchButton.Name = "searchButton";
        this.searchButton.Size = new Size(75, 46);
        this.searchButton.TabIndex = 8;
        this.searchButton.Text = "Search";
        this.searchButton.UseVisualStyleBackColor = false;
        this.searchButton.Click += new EventHandler(this.Start);
        // 
        // dateTimeMax
        // 
        this.dateTimeMax.CustomFormat = "yyyy-MM-dd HH:mm";
        this.dateTimeMax.Format = DateTimePickerFormat.Custom;
        this.dateTimeMax.Location = new Point(182, 12);
        this.dateTimeMax.Name = "dateTimeMax";
        this.dateTimeMax.Size = new Size(150, 20);
        this.dateTimeMax.TabIndex = 2;
        this.dateTimeMax.Value = new DateTime(2011, 12, 31, 0, 0, 0, 0);
        this.dateTimeMax.KeyUp += new KeyEventHandler(this.dateTimeMax_KeyUp);
        this.dateTimeMax.Leave += new EventHandler(this.dateTimeMax_Leave);
        // 
        // dateTimeMin
        // 
        this.dateTimeMin.CustomFormat = "yyyy-MM-dd HH:mm";
        this.dateTimeMin.Format = DateTimePickerFormat.Custom;
        this.dateTimeMin.Location = new Point(12, 12);
        this.dateTimeMin.Name = "dateTimeMin";
        this.dateTimeMin.Size = new Size(150, 20);
        this.dateTimeMin.TabIndex = 1;
        this.dateTimeMin.Value = new DateTime(2011, 12, 31, 0, 0, 0, 0);
        this.dateTimeMin.KeyUp += new KeyEventHandler(this.dateTimeMin_KeyUp);
        this.dateTimeMin.Leave += new EventHandler(this.dateTimeMin_Leave);
        // 
        // dateSeparatorLabel
        // 
        this.dateSeparatorLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
        this.dateSeparatorLabel.Location = new Point(166, 12);
        this.dateSeparatorLabel.Name = "dateSeparatorLabel";
        this.dateSeparatorLabel.Size = new Size(12, 16);
        this.dateSeparatorLabel.TabIndex = 6;
        this.dateSeparatorLabel.Text = "-";
        this.dateSeparatorLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // settingsLinkLabel
        // 
        this.settingsLinkLabel.ActiveLinkColor = SystemColors.ControlText;
        this.settingsLinkLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.settingsLinkLabel.AutoSize = true;
        this.settingsLinkLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
        this.settingsLinkLabel.LinkArea = new LinkArea(0, 27);
        this.settingsLinkLabel.LinkColor = SystemColors.ControlText;
        this.settingsLinkLabel.Location = new Point(637, 40);
        this.settingsLinkLabel.Name = "settingsLinkLabel";
        this.settingsLinkLabel.Size = new Size(180, 17);
        this.settingsLinkLabel.TabIndex = 10;
        this.settingsLinkLabel.TabStop = true;
        this.settingsLinkLabel.Text = "Change the history settings";
        this.settingsLinkLabel.UseCompatibleTextRendering = true;
        this.settingsLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.settingsLinkLabel_LinkClicked);
        // 
        // hintLabel
        // 
        this.hintLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.hintLabel.AutoSize = true;
        this.hintLabel.Location = new Point(640, 18);
        this.hintLabel.Name = "hintLabel";
        this.hintLabel.Size = new Size(150, 13);
        this.hintLabel.TabIndex = 5;
        this.hintLabel.Text = "Esc closes the window";
        // 
        // caseInsensitiveTTSearch
        // 
        this.caseInsensitiveTTSearch.AutoSize = true;
        this.caseInsensitiveTTSearch.FlatStyle = FlatStyle.Flat;
        this.caseInsensitiveTTSearch.Location = new Point(340, 15);
        this.caseInsensitiveTTSearch.Name = "caseInsensitiveTTSearch";
        this.caseInsensitiveTTSearch.Size = new Size(60, 17);
        this.caseInsensitiveTTSearch.TabIndex = 3;
        this.caseInsensitiveTTSearch.Text = "Regex";
        this.caseInsensitiveTTSearch.UseVisualStyleBackColor = true;
        // 
        // tabMain
        // 
        this.tabMain.Controls.Add(this.tabExecutions);
        this.tabMain.Controls.Add(this.tabContentPage);
        this.tabMain.Controls.Add(this.tabHighlight);
        this.tabMain.Dock = DockStyle.Fill;
        this.tabMain.Location = new Point(0, 60);
        this.tabMain.Name = "tabMain";
        this.tabMain.SelectedIndex = 0;
        this.tabMain.Size = new Size(884, 497);
        this.tabMain.TabIndex = 107;
        // 
        // tabExecutions
        // 
        this.tabExecutions.Controls.Add(this.executionsSplitContainer);
        this.tabExecutions.Location = new Point(4, 22);
        this.tabExecutions.Name = "tabExecutions";
        this.tabExecutions.Padding = new Padding(3);
        this.tabExecutions.Size = new Size(876, 471);
        this.tabExecutions.TabIndex = 0;
        this.tabExecutions.Text = "Executed queries";
        this.tabExecutions.UseVisualStyleBackColor = true;
        // 
        // executionsSplitContainer
        // 
        this.executionsSplitContainer.BorderStyle = BorderStyle.FixedSingle;
        this.executionsSplitContainer.Dock = DockStyle.Fill;
        this.executionsSplitContainer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        this.executionsSplitContainer.Location = new Point(3, 3);
        this.executionsSplitContainer.Name = "executionsSplitContainer";
        this.executionsSplitContainer.Orientation = Orientation.Horizontal;
        this.executionsSplitContainer.Panel1.Controls.Add(this.dataGridView1);
        this.executionsSplitContainer.Panel2.Controls.Add(this.contentRichTextBox);
        this.executionsSplitContainer.Size = new Size(870, 465);
        this.executionsSplitContainer.SplitterDistance = 200;
        this.executionsSplitContainer.TabIndex = 17;
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.BackgroundColor = Color.White;
        this.dataGridView1.BorderStyle = BorderStyle.None;
        this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = Color.White;
        dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
        this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
        this.dataGridView1.Dock = DockStyle.Fill;
        this.dataGridView1.Location = new Point(0, 0);
        this.dataGridView1.MultiSelect = false;
        this.dataGridView1.Name = "dataGridView1";
        this.dataGridView1.ReadOnly = true;
        this.dataGridView1.RowHeadersVisible = false;
        this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.dataGridView1.Size = new Size(868, 198);
        this.dataGridView1.TabIndex = 0;
        this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this._dataGridView_CellFormatting);
        this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
        // 
        // contentRichTextBox
        // 
        this.contentRichTextBox.BackColor = Color.White;
        this.contentRichTextBox.BorderStyle = BorderStyle.None;
        this.contentRichTextBox.Dock = DockStyle.Fill;
        this.contentRichTextBox.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        this.contentRichTextBox.Location = new Point(0, 0);
        this.contentRichTextBox.Name = "contentRichTextBox";
        this.contentRichTextBox.ReadOnly = true;
        this.contentRichTextBox.Size = new Size(868, 259);
        this.contentRichTextBox.TabIndex = 16;
        this.contentRichTextBox.Text = "";
        this.contentRichTextBox.WordWrap = false;
        this.contentRichTextBox.TextChanged += new EventHandler(this.contentRichTextBox_TextChanged);
        // 
        // tabContentPage
        // 
        this.tabContentPage.Controls.Add(this.tabContentSplitContainer);
        this.tabContentPage.Location = new Point(4, 22);
        this.tabContentPage.Name = "tabContentPage";
        this.tabContentPage.Padding = new Padding(3);
        this.tabContentPage.Size = new Size(876, 471);
        this.tabContentPage.TabIndex = 1;
        this.tabContentPage.Text = "Tab content";
        this.tabContentPage.UseVisualStyleBackColor = true;
        // 
        // tabContentSplitContainer
        // 
        this.tabContentSplitContainer.BorderStyle = BorderStyle.FixedSingle;
        this.tabContentSplitContainer.Dock = DockStyle.Fill;
        this.tabContentSplitContainer.Location = new Point(3, 3);
        this.tabContentSplitContainer.Name = "tabContentSplitContainer";
        this.tabContentSplitContainer.Panel1.Controls.Add(this.tabContentGridView);
        this.tabContentSplitContainer.Panel2.Controls.Add(this.tabContentRichTextBox);
        this.tabContentSplitContainer.Size = new Size(870, 465);
        this.tabContentSplitContainer.SplitterDistance = 290;
        this.tabContentSplitContainer.TabIndex = 18;
        // 
        // tabContentGridView
        // 
        this.tabContentGridView.AllowUserToAddRows = false;
        this.tabContentGridView.AllowUserToDeleteRows = false;
        this.tabContentGridView.AllowUserToResizeRows = false;
        this.tabContentGridView.BackgroundColor = Color.White;
        this.tabContentGridView.BorderStyle = BorderStyle.None;
        this.tabContentGridView.CausesValidation = false;
        this.tabContentGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.fileColumn});
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = Color.White;
        dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
        this.tabContentGridView.DefaultCellStyle = dataGridViewCellStyle2;
        this.tabContentGridView.Dock = DockStyle.Fill;
        this.tabContentGridView.Location = new Point(0, 0);
        this.tabContentGridView.MultiSelect = false;
        this.tabContentGridView.Name = "tabContentGridView";
        this.tabContentGridView.RowHeadersVisible = false;
        this.tabContentGridView.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        this.tabContentGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.tabContentGridView.Size = new Size(288, 463);
        this.tabContentGridView.TabIndex = 1;
        this.tabContentGridView.CellEnter += new DataGridViewCellEventHandler(this.tabContentGridView_CellEnter);
        // 
        // fileColumn
        // 
        this.fileColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        this.fileColumn.HeaderText = "File";
        this.fileColumn.Name = "fileColumn";
        this.fileColumn.ReadOnly = true;
        // 
        // tabContentRichTextBox
        // 
        this.tabContentRichTextBox.BackColor = Color.White;
        this.tabContentRichTextBox.BorderStyle = BorderStyle.None;
        this.tabContentRichTextBox.Dock = DockStyle.Fill;
        this.tabContentRichTextBox.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.tabContentRichTextBox.Location = new Point(0, 0);
        this.tabContentRichTextBox.Name = "tabContentRichTextBox";
        this.tabContentRichTextBox.ReadOnly = true;
        this.tabContentRichTextBox.Size = new Size(574, 463);
        this.tabContentRichTextBox.TabIndex = 17;
        this.tabContentRichTextBox.Text = "";
        // 
        // tabHighlight
        // 
        this.tabHighlight.Controls.Add(this.historyViewer);
        this.tabHighlight.Location = new Point(4, 22);
        this.tabHighlight.Name = "tabHighlight";
        this.tabHighlight.Size = new Size(876, 471);
        this.tabHighlight.TabIndex = 2;
        this.tabHighlight.Text = "Highlighted";
        this.tabHighlight.UseVisualStyleBackColor = true;
        // 
        // historyViewer
        // 
        this.historyViewer.Dock = DockStyle.Fill;
        this.historyViewer.Location = new Point(0, 0);
        this.historyViewer.Name = "historyViewer";
        this.historyViewer.Size = new Size(876, 471);
        this.historyViewer.TabIndex = 0;
        // 
        // ViewResultCount
        // 
        this.ViewResultCount.BackColor = Color.White;
        this.ViewResultCount.Dock = DockStyle.Fill;
        this.ViewResultCount.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.ViewResultCount.ForeColor = Color.DarkRed;
        this.ViewResultCount.Location = new Point(0, 0);
        this.ViewResultCount.Name = "ViewResultCount";
        this.ViewResultCount.Size = new Size(884, 562);
        this.ViewResultCount.TabIndex = 28;
        this.ViewResultCount.Text = "Searching...";
        this.ViewResultCount.TextAlign = ContentAlignment.MiddleCenter;
        this.ViewResultCount.Visible = false;
        // 
        // HistorySearchForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(884, 562);
        this.Controls.Add(this.tabMain);
        this.Controls.Add(this.topPanel);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.ViewResultCount);
        this.MinimumSize = new Size(900, 280);
        this.Name = "HistorySearchForm";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "SQL History Search";
        this.FormClosing += new FormClosingEventHandler(this.HistorySearchForm_FormClosing);
        this.topPanel.ResumeLayout(false);
        this.topPanel.PerformLayout();
        this.tabMain.ResumeLayout(false);
        this.tabExecutions.ResumeLayout(false);
        this.executionsSplitContainer.Panel1.ResumeLayout(false);
        this.executionsSplitContainer.Panel2.ResumeLayout(false);
        this.executionsSplitContainer.ResumeLayout(false);
        ((ISupportInitialize)(this.dataGridView1)).EndInit();
        this.tabContentPage.ResumeLayout(false);
        this.tabContentSplitContainer.Panel1.ResumeLayout(false);
        this.tabContentSplitContainer.Panel2.ResumeLayout(false);
        this.tabContentSplitContainer.ResumeLayout(false);
        ((ISupportInitialize)(this.tabContentGridView)).EndInit();
        this.tabHighlight.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Carries the search inputs to the worker and the results back; the same instance is stored as
    /// the worker's result.
    /// </summary>
    private class SearchArguments
    {
        public DateTime startDate;
        public DateTime endDate;

        public Regex pattern;
        public DataTable resultTable;

        public IList<string> tabContentLines;
        public IList<string> matchedNames;
    }
}
