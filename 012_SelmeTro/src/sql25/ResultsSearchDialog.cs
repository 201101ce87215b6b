using System;
using System.Windows.Forms;

/// <summary>
/// The results search dialog: the text to find, match case, whole cell, where the text stands in the cell
/// (contains, starts with, ends with, regular expression), Search, Next and Previous, and the found count.
/// </summary>
public class ResultsSearchDialog : Form
{
    private readonly TextBox searchTextBox;
    private readonly CheckBox matchCaseCheckBox;
    private readonly CheckBox wholeCellCheckBox;
    private readonly ComboBox optionComboBox;
    private readonly Button searchButton;
    private readonly Button nextButton;
    private readonly Button previousButton;
    private readonly Label resultLabel;
    private int resultCount;
    private int position;

    public ResultsSearchDialog()
    {
        Text = "Search Results";
        Name = "ResultsSearchDialog";
        ClientSize = new System.Drawing.Size(420, 130);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        searchTextBox = new TextBox { Name = "searchTextBox", Left = 10, Top = 10, Width = 300 };
        searchButton = new Button { Name = "searchButton", Text = "Search", Left = 320, Top = 8 };
        matchCaseCheckBox = new CheckBox { Name = "matchCaseCheckBox", Text = "Match case", Left = 10, Top = 40 };
        wholeCellCheckBox = new CheckBox { Name = "wholeCellCheckBox", Text = "Whole cell", Left = 120, Top = 40 };
        optionComboBox = new ComboBox { Name = "optionComboBox", Left = 230, Top = 40, Width = 170, DropDownStyle = ComboBoxStyle.DropDownList };
        optionComboBox.Items.AddRange(new object[] { "Contains", "Starts with", "Ends with", "Regular expression" });
        optionComboBox.SelectedIndex = 0;
        previousButton = new Button { Name = "previousButton", Text = "Previous", Left = 10, Top = 75 };
        nextButton = new Button { Name = "nextButton", Text = "Next", Left = 95, Top = 75 };
        resultLabel = new Label { Name = "resultLabel", Left = 190, Top = 80, Width = 220 };
        Controls.AddRange(new Control[] { searchTextBox, searchButton, matchCaseCheckBox, wholeCellCheckBox, optionComboBox, previousButton, nextButton, resultLabel });
        AcceptButton = searchButton;
        UpdateNavigation();
    }

    public void SubscribeSearch(EventHandler handler) => searchButton.Click += (sender, e) => handler(this, e);

    public void SubscribeFindNext(EventHandler handler) => nextButton.Click += (sender, e) => handler(this, e);

    public void SubscribeFindPrevious(EventHandler handler) => previousButton.Click += (sender, e) => handler(this, e);

    public string SearchText() => searchTextBox.Text;

    public bool MatchCase() => matchCaseCheckBox.Checked;

    public bool MatchWholeCell() => wholeCellCheckBox.Checked;

    public int SearchOption() => optionComboBox.SelectedIndex;

    public void SetResultCount(int count) => resultCount = count;

    public void SetCurrentPosition(int current) => position = current;

    public void UpdateNavigation()
    {
        resultLabel.Text = resultCount == 0 ? "No cells found" : position + " of " + resultCount + " cells";
        previousButton.Enabled = position > 1;
        nextButton.Enabled = position < resultCount;
    }

    public void SetControlsEnabled(bool enabled)
    {
        foreach (Control control in Controls)
        {
            control.Enabled = enabled;
        }
        if (enabled)
        {
            UpdateNavigation();
        }
    }
}
