/*
 * A search dialog in which the user types a text, picks a search type and a scope, and starts the
 * search with the button or Enter. Searched texts are kept as autocomplete history, loaded from
 * SearchTabPageSettings.a() in the constructor and written back when the form closes. StartSearch
 * adds the text to the history, remembers the search type and raises SearchStarted. It then swaps
 * the options panel for a run panel that holds the cancel and dismiss buttons and the match
 * counter. The host reads the inputs through the getters, reports progress with SetMatchCount
 * followed by SetMatchIndex, and reacts to the SearchCancelled and ResultsDismissed events.
 */
using System;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Search;

/// <summary>
/// Диалог поиска в SSMS
/// </summary>
internal sealed partial class C13SearchDialog : Form
{

    #region Private members

    /// <summary>
    /// History shown as suggestions in the search box: StartSearch adds to it, Delete in the box
    /// removes from it, and FormClosing copies it back to the settings.
    /// </summary>
    private AutoCompleteStringCollection _autoCompleteItems;

    /// <summary>
    /// Only read by SetMatchIndex, so a new count appears on screen only after the next
    /// SetMatchIndex call.
    /// </summary>
    private long _matchCount;

    private long _matchIndex;

    private System.ComponentModel.IContainer components;
    private TextBox textBoxSearchText;
    private Label labelSearchText;
    private ComboBox comboBoxSearchType;
    private Label labelSearchType;
    private Button buttonSearch;
    private Panel panelLine;
    private Button buttonCancelSearch;
    private Button buttonCloseResults;
    private Label labelStatus;
    private Panel panelSearchRun;
    private Panel panelSearchRunAndHide;
    private CheckBox checkBoxPersist;
    private Label labelShortCut;
    private LinkLabel linkLabelRunShortCut;
    private Label labelSearchDb;
    private ComboBox inSelectedDBComboBox;

    #endregion

    #region Constructors

    /// <summary>
    /// Конструктор
    /// </summary>
    public C13SearchDialog()
    {
        // Must run first, since the text box and link label used below are created there.
        InitializeComponent();

        //Заполняет историю 
        _autoCompleteItems = new AutoCompleteStringCollection();
        foreach (var searchItem in SearchTabPageSettings.a().SearchItems)
        {
            _autoCompleteItems.Add(searchItem);
        }
        textBoxSearchText.AutoCompleteCustomSource = _autoCompleteItems;

        // Trim keeps the default link text when the stored shortcut is only whitespace.
        if (SearchTabPageSettings.a().RunSearchShortCut.Trim() != "")
        {
            //показываем клавишу для быстрого поиска
            linkLabelRunShortCut.Text = SearchTabPageSettings.a().RunSearchShortCut;
        }
    }

    #endregion

    #region Public Events
    /// <summary>
    /// Событие запуска поиска
    /// </summary>
    public event EventHandler SearchStarted;

    /// <summary>
    /// Событие отмены поиска
    /// </summary>
    public event EventHandler SearchCancelled;

    /// <summary>
    /// Событие закрытия результатов поиска
    /// </summary>
    public event EventHandler ResultsDismissed;
    #endregion

    #region Events
    private void SearchDialog_Load(object sender, System.EventArgs e)
    {
        textBoxSearchText.Focus();
        // Restores the type that StartSearch stored in the settings. The scope always starts at
        // its first entry.
        comboBoxSearchType.SelectedIndex = SearchTabPageSettings.a().LastSearchTypeIndex;
        inSelectedDBComboBox.SelectedIndex = 0;

    }
    private void searchButtonClick(object sender, EventArgs e)
    {
        StartSearch();
    }
    private void SearchDialogFormClosing(object sender, FormClosingEventArgs e)
    {
        // The list is cleared and refilled, so entries removed with Delete do not come back on the
        // next open.
        SearchTabPageSettings.a().SearchItems.Clear();
        foreach (var searchItem in _autoCompleteItems)
        {
            SearchTabPageSettings.a().SearchItems.Add(searchItem.ToString());
        }

        //сохранение настроек
        SearchTabPageSettings.a().Save();
    }

    private void closeResultsButtonClick(object sender, EventArgs e)
    {
        // Raised only when there is a subscriber; the other events follow the same check.
        if (ResultsDismissed != null)
            ResultsDismissed(this, new EventArgs());


    }
    private void cancelSearchButtonClick(object sender, EventArgs e)
    {
        if (SearchCancelled != null)
            SearchCancelled(this, new EventArgs());
    }

    private void buttonCloseResults_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Marking Left and Right as input keys makes them reach buttonCloseResults_KeyDown instead
        // of moving focus. This happens only while the run panel is shown.
        if (panelSearchRun.Visible)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                e.IsInputKey = true;
            }
        }
    }

    private void buttonCancelSearch_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        if (panelSearchRun.Visible)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                e.IsInputKey = true;
            }
        }
    }

    private void textBoxSearchText_KeyDown(object sender, KeyEventArgs e)
    {
        // Every key, Enter included, first brings back the options panel. On Enter, StartSearch
        // then shows the run panel again if SearchStarted has a subscriber.
        panelSearchRun.Visible = false;
        panelSearchRunAndHide.Visible = true;

        if (e.KeyCode == Keys.Delete)
        {
            //удаление текста из истории
            var textBox = sender as TextBox;
            // Only an exact history match is removed, and the box is then cleared; for other text,
            // Delete only edits it.
            if (_autoCompleteItems.Contains(textBox.Text))
            {
                _autoCompleteItems.Remove(textBox.Text);
                textBox.Text = "";
            }
        }
        else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            StartSearch();
        }
    }

    private void buttonCancelSearch_KeyDown(object sender, KeyEventArgs e)
    {
        if (SearchCancelled != null)
        {
            // Left or Right on this button cancels just like a click, relying on the
            // PreviewKeyDown handler above.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                SearchCancelled(this, new EventArgs());
            }
        }

    }

    private void buttonCloseResults_KeyDown(object sender, KeyEventArgs e)
    {
        if (ResultsDismissed != null)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                ResultsDismissed(this, new EventArgs());
            }
        }
    }

    /// <summary>
    /// KeyPreview is on, so F7 closes the dialog whichever control has focus.
    /// </summary>
    private void SearchDialog_KeyDown(object sender, KeyEventArgs e)
    {
        //закрытие окна
        if (e.KeyCode == Keys.F7)
            Close();
    }


    #endregion


    /// <summary>
    /// Сфокусироваться на поле ввода
    /// </summary>
    public void FocusSearchBox()
    {
        // The form is activated first so that focusing the box takes effect.
        Focus();
        textBoxSearchText.Focus();
    }

    /// <summary>
    /// Текст поиска
    /// </summary>
    public string GetSearchText()
    {
        return textBoxSearchText.Text;
    }

    /// <summary>
    /// Получить тип поиска
    /// </summary>
    public QuoteStyle GetSearchType()
    {
        // Matches the displayed item text, so renaming an entry in InitializeComponent changes the
        // mapping. The fifth entry, or any unmatched text, yields All.
        if (comboBoxSearchType.Text == "точного слова или фразы")
            return QuoteStyle.PhraseOrWordSearch;
        if (comboBoxSearchType.Text == "всех слов")
            return QuoteStyle.AllWords;
        if (comboBoxSearchType.Text == "поиск в объекте")
            return QuoteStyle.Objects;
        if (comboBoxSearchType.Text == "по регулярному выражению")
            return QuoteStyle.RegularExpression;
        return QuoteStyle.All;
    }

    /// <summary>
    /// Отмечен ли флажок в панели параметров
    /// </summary>
    public bool IsPersistChecked()
    {
        return checkBoxPersist.Checked;
    }

    /// <summary>
    /// Включить кнопку запуска поиска
    /// </summary>
    public void SetButtonEnabled(bool val)
    {
        buttonSearch.Enabled = val;
    }

    /// <summary>
    /// Запоминает количество совпадений
    /// </summary>
    public void SetMatchCount(long matchCount)
    {
        // Stored without touching the label.
        _matchCount = matchCount;
    }

    /// <summary>
    /// Показывает текущее совпадение
    /// </summary>
    public void SetMatchIndex(long matchIndex)
    {
        _matchIndex = matchIndex;
        // For example, index 3 after a count of 12 shows "3/12".
        labelStatus.Text = _matchIndex.ToString() + @"/" + _matchCount.ToString();
    }

    /// <summary>
    /// Запуск поиска
    /// </summary>
    private void StartSearch()
    {
        // The Contains check prevents duplicates; an empty text is added as well.
        if (_autoCompleteItems.Contains(textBoxSearchText.Text) == false)
        {
            _autoCompleteItems.Add(textBoxSearchText.Text);
        }

        DialogResult = DialogResult.OK;
        // Saved to disk together with the history when the form closes.
        SearchTabPageSettings.a().LastSearchTypeIndex = comboBoxSearchType.SelectedIndex;

        // Without a subscriber nothing runs and the options panel stays visible.
        if (SearchStarted != null)
        {
            SearchStarted(this, new EventArgs());
            panelSearchRunAndHide.Visible = false;
            panelSearchRun.Visible = true;
            // Focus on the cancel button so that Left, Right or Enter act on it right away.
            buttonCancelSearch.Focus();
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
    /// panelSearchRun and panelSearchRunAndHide share the location (15,115) and size 370×50, so
    /// toggling Visible swaps one for the other; panelSearchRun starts hidden.
    /// </summary>
    private void InitializeComponent()
    {
        this.textBoxSearchText = new System.Windows.Forms.TextBox();
        this.labelSearchText = new System.Windows.Forms.Label();
        this.comboBoxSearchType = new System.Windows.Forms.ComboBox();
        this.labelSearchType = new System.Windows.Forms.Label();
        this.buttonSearch = new System.Windows.Forms.Button();
        this.panelLine = new System.Windows.Forms.Panel();
        this.buttonCancelSearch = new System.Windows.Forms.Button();
        this.buttonCloseResults = new System.Windows.Forms.Button();
        this.labelStatus = new System.Windows.Forms.Label();
        this.panelSearchRun = new System.Windows.Forms.Panel();
        this.panelSearchRunAndHide = new System.Windows.Forms.Panel();
        this.checkBoxPersist = new System.Windows.Forms.CheckBox();
        this.labelShortCut = new System.Windows.Forms.Label();
        this.linkLabelRunShortCut = new System.Windows.Forms.LinkLabel();
        this.labelSearchDb = new System.Windows.Forms.Label();
        this.inSelectedDBComboBox = new System.Windows.Forms.ComboBox();
        this.panelSearchRun.SuspendLayout();
        this.panelSearchRunAndHide.SuspendLayout();
        this.SuspendLayout();
        // 
        // textBoxSearchText
        // 
        this.textBoxSearchText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxSearchText.Location = new System.Drawing.Point(15, 30);
        this.textBoxSearchText.Margin = new System.Windows.Forms.Padding(2);
        this.textBoxSearchText.Name = "textBoxSearchText";
        this.textBoxSearchText.Size = new System.Drawing.Size(370, 20);
        this.textBoxSearchText.TabIndex = 0;
        this.textBoxSearchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSearchText_KeyDown);
        // 
        // labelSearchText
        // 
        this.labelSearchText.AutoSize = true;
        this.labelSearchText.Location = new System.Drawing.Point(12, 12);
        this.labelSearchText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelSearchText.Name = "labelSearchText";
        this.labelSearchText.Size = new System.Drawing.Size(94, 13);
        this.labelSearchText.TabIndex = 1;
        this.labelSearchText.Text = "Текст для поиска:";
        // 
        // comboBoxSearchType
        // 
        this.comboBoxSearchType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.comboBoxSearchType.BackColor = System.Drawing.Color.White;
        this.comboBoxSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxSearchType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.comboBoxSearchType.FormattingEnabled = true;
        this.comboBoxSearchType.Items.AddRange(new object[] {
        "точного слова или фразы",
        "всех слов",
        "поиск в объекте",
        "по регулярному выражению",
        "везде"});
        this.comboBoxSearchType.Location = new System.Drawing.Point(250, 57);
        this.comboBoxSearchType.Margin = new System.Windows.Forms.Padding(2);
        this.comboBoxSearchType.Name = "comboBoxSearchType";
        this.comboBoxSearchType.Size = new System.Drawing.Size(135, 21);
        this.comboBoxSearchType.TabIndex = 4;
        // 
        // labelSearchType
        // 
        this.labelSearchType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.labelSearchType.AutoSize = true;
        this.labelSearchType.Location = new System.Drawing.Point(180, 60);
        this.labelSearchType.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelSearchType.Name = "labelSearchType";
        this.labelSearchType.Size = new System.Drawing.Size(64, 13);
        this.labelSearchType.TabIndex = 5;
        this.labelSearchType.Text = "Тип поиска:";
        // 
        // buttonSearch
        // 
        this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonSearch.Location = new System.Drawing.Point(310, 170);
        this.buttonSearch.Margin = new System.Windows.Forms.Padding(2);
        this.buttonSearch.Name = "buttonSearch";
        this.buttonSearch.Size = new System.Drawing.Size(75, 23);
        this.buttonSearch.TabIndex = 6;
        this.buttonSearch.Text = "Найти";
        this.buttonSearch.UseVisualStyleBackColor = true;
        this.buttonSearch.Click += new System.EventHandler(this.searchButtonClick);
        // 
        // panelLine
        // 
        this.panelLine.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
        this.panelLine.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelLine.Location = new System.Drawing.Point(0, 200);
        this.panelLine.Margin = new System.Windows.Forms.Padding(2);
        this.panelLine.Name = "panelLine";
        this.panelLine.Size = new System.Drawing.Size(400, 5);
        this.panelLine.TabIndex = 6;
        // 
        // buttonCancelSearch
        // 
        this.buttonCancelSearch.Location = new System.Drawing.Point(124, -1);
        this.buttonCancelSearch.Margin = new System.Windows.Forms.Padding(2);
        this.buttonCancelSearch.Name = "buttonCancelSearch";
        this.buttonCancelSearch.Size = new System.Drawing.Size(120, 21);
        this.buttonCancelSearch.TabIndex = 9;
        this.buttonCancelSearch.Text = "Отменить поиск";
        this.buttonCancelSearch.UseVisualStyleBackColor = true;
        this.buttonCancelSearch.Click += new System.EventHandler(this.cancelSearchButtonClick);
        this.buttonCancelSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonCancelSearch_KeyDown);
        this.buttonCancelSearch.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonCancelSearch_PreviewKeyDown);
        // 
        // buttonCloseResults
        // 
        this.buttonCloseResults.Location = new System.Drawing.Point(-1, -1);
        this.buttonCloseResults.Margin = new System.Windows.Forms.Padding(2);
        this.buttonCloseResults.Name = "buttonCloseResults";
        this.buttonCloseResults.Size = new System.Drawing.Size(120, 21);
        this.buttonCloseResults.TabIndex = 12;
        this.buttonCloseResults.Text = "Закрыть результаты";
        this.buttonCloseResults.UseVisualStyleBackColor = true;
        this.buttonCloseResults.Click += new System.EventHandler(this.closeResultsButtonClick);
        this.buttonCloseResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonCloseResults_KeyDown);
        this.buttonCloseResults.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.buttonCloseResults_PreviewKeyDown);
        // 
        // labelStatus
        // 
        this.labelStatus.AutoSize = true;
        this.labelStatus.Location = new System.Drawing.Point(250, 3);
        this.labelStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelStatus.Name = "labelStatus";
        this.labelStatus.Size = new System.Drawing.Size(60, 13);
        this.labelStatus.TabIndex = 15;
        this.labelStatus.Text = "0/0";
        // 
        // panelSearchRun
        // 
        this.panelSearchRun.Controls.Add(this.buttonCloseResults);
        this.panelSearchRun.Controls.Add(this.buttonCancelSearch);
        this.panelSearchRun.Controls.Add(this.labelStatus);
        this.panelSearchRun.Location = new System.Drawing.Point(15, 115);
        this.panelSearchRun.Margin = new System.Windows.Forms.Padding(2);
        this.panelSearchRun.Name = "panelSearchRun";
        this.panelSearchRun.Size = new System.Drawing.Size(370, 50);
        this.panelSearchRun.TabIndex = 13;
        this.panelSearchRun.Visible = false;
        // 
        // panelSearchRunAndHide
        // 
        this.panelSearchRunAndHide.Controls.Add(this.checkBoxPersist);
        this.panelSearchRunAndHide.Location = new System.Drawing.Point(15, 115);
        this.panelSearchRunAndHide.Margin = new System.Windows.Forms.Padding(2);
        this.panelSearchRunAndHide.Name = "panelSearchRunAndHide";
        this.panelSearchRunAndHide.Size = new System.Drawing.Size(370, 50);
        this.panelSearchRunAndHide.TabIndex = 14;
        // 
        // checkBoxPersist
        // 
        this.checkBoxPersist.AutoSize = true;
        this.checkBoxPersist.Location = new System.Drawing.Point(0, 1);
        this.checkBoxPersist.Margin = new System.Windows.Forms.Padding(2);
        this.checkBoxPersist.Name = "checkBoxPersist";
        this.checkBoxPersist.Size = new System.Drawing.Size(170, 17);
        this.checkBoxPersist.TabIndex = 10;
        this.checkBoxPersist.Text = "Сохранять результаты поиска";
        this.checkBoxPersist.UseVisualStyleBackColor = true;
        // 
        // labelShortCut
        // 
        this.labelShortCut.AutoSize = true;
        this.labelShortCut.Location = new System.Drawing.Point(12, 175);
        this.labelShortCut.Name = "labelShortCut";
        this.labelShortCut.Size = new System.Drawing.Size(95, 13);
        this.labelShortCut.TabIndex = 16;
        this.labelShortCut.Text = "Горячая клавиша:";
        // 
        // linkLabelRunShortCut
        // 
        this.linkLabelRunShortCut.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
        this.linkLabelRunShortCut.AutoSize = true;
        this.linkLabelRunShortCut.DisabledLinkColor = System.Drawing.SystemColors.ControlText;
        this.linkLabelRunShortCut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.linkLabelRunShortCut.ForeColor = System.Drawing.SystemColors.ControlText;
        this.linkLabelRunShortCut.LinkArea = new System.Windows.Forms.LinkArea(0, 9);
        this.linkLabelRunShortCut.LinkColor = System.Drawing.SystemColors.ControlText;
        this.linkLabelRunShortCut.Location = new System.Drawing.Point(110, 173);
        this.linkLabelRunShortCut.Name = "linkLabelRunShortCut";
        this.linkLabelRunShortCut.Size = new System.Drawing.Size(60, 17);
        this.linkLabelRunShortCut.TabIndex = 17;
        this.linkLabelRunShortCut.TabStop = true;
        this.linkLabelRunShortCut.Text = "не задана";
        this.linkLabelRunShortCut.UseCompatibleTextRendering = true;
        this.linkLabelRunShortCut.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
        this.linkLabelRunShortCut.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
        // 
        // labelSearchDb
        // 
        this.labelSearchDb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.labelSearchDb.AutoSize = true;
        this.labelSearchDb.Location = new System.Drawing.Point(180, 87);
        this.labelSearchDb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelSearchDb.Name = "labelSearchDb";
        this.labelSearchDb.Size = new System.Drawing.Size(52, 13);
        this.labelSearchDb.TabIndex = 7;
        this.labelSearchDb.Text = "Искать в:";
        // 
        // inSelectedDBComboBox
        // 
        this.inSelectedDBComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.inSelectedDBComboBox.BackColor = System.Drawing.Color.White;
        this.inSelectedDBComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.inSelectedDBComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
        this.inSelectedDBComboBox.FormattingEnabled = true;
        this.inSelectedDBComboBox.Items.AddRange(new object[] {
        "текущей базе данных",
        "всех базах данных"});
        this.inSelectedDBComboBox.Location = new System.Drawing.Point(250, 84);
        this.inSelectedDBComboBox.Margin = new System.Windows.Forms.Padding(2);
        this.inSelectedDBComboBox.Name = "inSelectedDBComboBox";
        this.inSelectedDBComboBox.Size = new System.Drawing.Size(135, 21);
        this.inSelectedDBComboBox.TabIndex = 8;
        // 
        // C13SearchDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(400, 205);
        this.Controls.Add(this.inSelectedDBComboBox);
        this.Controls.Add(this.labelSearchDb);
        this.Controls.Add(this.labelShortCut);
        this.Controls.Add(this.linkLabelRunShortCut);
        this.Controls.Add(this.panelSearchRunAndHide);
        this.Controls.Add(this.panelLine);
        this.Controls.Add(this.buttonSearch);
        this.Controls.Add(this.labelSearchType);
        this.Controls.Add(this.comboBoxSearchType);
        this.Controls.Add(this.labelSearchText);
        this.Controls.Add(this.textBoxSearchText);
        this.Controls.Add(this.panelSearchRun);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.KeyPreview = true;
        this.Margin = new System.Windows.Forms.Padding(2);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SearchDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Поиск";
        this.Load += new System.EventHandler(this.SearchDialog_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchDialog_KeyDown);
        this.panelSearchRun.ResumeLayout(false);
        this.panelSearchRun.PerformLayout();
        this.panelSearchRunAndHide.ResumeLayout(false);
        this.panelSearchRunAndHide.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

}
