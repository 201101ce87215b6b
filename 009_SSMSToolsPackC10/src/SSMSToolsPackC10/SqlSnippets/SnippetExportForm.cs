/*
 * Shows the snippets held in SqlSnippetSettings as a sortable grid with a checkbox on each row,
 * next to a read-only preview of the current snippet's text, and lets the user choose a save path.
 * The constructor builds a DataTable from the settings' parallel lists and binds it to both the
 * grid and the preview box. Mouse clicks, the space key and the select-all box all flip the first
 * grid column and rewrite the count label. Callers read GetExportPath and GetSelectedSnippets
 * after the dialog closes.
 */
using SSMSToolsPackFeatures.SqlSnippet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

public partial class SnippetExportForm : Form
{
    /// <summary>
    /// Set while the code itself unchecks the select-all box, so that SelectAllCheckChanged does
    /// not then reset every row after a single row is toggled.
    /// </summary>
    private bool suppressSelectAll;
    /// <summary>
    /// Set by the space-key handler; the next first-column cell click clears it and toggles
    /// nothing.
    /// </summary>
    private bool skipNextCellClick;
    private string defaultFileName;

    public SnippetExportForm()
    {
        InitializeComponent();
        LoadSnippets();
    }

    private void LoadSnippets()
    {
        DataTable snippets = new DataTable();
        snippets.Columns.Add(StringLookup.fg(32351), typeof(bool));
        snippets.Columns.Add(StringLookup.fg(32362), typeof(string));
        snippets.Columns.Add(StringLookup.fg(32353), typeof(bool));
        snippets.Columns.Add(StringLookup.fg(32324), typeof(string));
        snippets.Columns[StringLookup.fg(32351)].DefaultValue = true;
        snippets.Columns[StringLookup.fg(32362)].DefaultValue = "";
        snippets.Columns[StringLookup.fg(32353)].DefaultValue = true;
        snippets.Columns[StringLookup.fg(32324)].DefaultValue = "";

        // The shortcut, text and ignore-case lists are read at the same index, so the other two
        // must be at least as long as the shortcut list. Every row starts checked.
        for (int i = 0; i < SqlSnippetSettings.GetInstance().SqlSnippetShortCut.Count; i++)
        {
            string shortCut = SqlSnippetSettings.GetInstance().SqlSnippetShortCut[i];
            string text = SqlSnippetSettings.GetInstance().SqlSnippetText[i];
            bool ignoreCase = true;
            // TryParse writes false to ignoreCase when the stored string does not parse, so the
            // true initializer does not survive a failed parse; for example "yes" gives false.
            bool.TryParse(SqlSnippetSettings.GetInstance().SqlSnippetIgnoreCase[i], out ignoreCase);
            snippets.Rows.Add(new object[] { true, shortCut, ignoreCase, text });
        }

        snippetsGrid.DataSource = snippets;
        snippetsGrid.Columns[StringLookup.fg(32351)].HeaderText = StringLookup.fg(32351);
        snippetsGrid.Columns[StringLookup.fg(32351)].SortMode = DataGridViewColumnSortMode.Automatic;
        snippetsGrid.Columns[StringLookup.fg(32351)].Resizable = DataGridViewTriState.False;
        snippetsGrid.Columns[StringLookup.fg(32351)].Width = ResourceTables.IntAt(59);
        snippetsGrid.Columns[StringLookup.fg(32362)].HeaderText = StringLookup.fg(32442);
        snippetsGrid.Columns[StringLookup.fg(32362)].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        snippetsGrid.Columns[StringLookup.fg(32362)].SortMode = DataGridViewColumnSortMode.Automatic;
        // The grid opens sorted ascending by the shortcut column. The ignore-case and text columns
        // stay in the table but are hidden, and the text column feeds the preview box below.
        snippetsGrid.Sort(snippetsGrid.Columns[StringLookup.fg(32362)], ListSortDirection.Ascending);
        snippetsGrid.Columns[StringLookup.fg(32353)].Visible = false;
        snippetsGrid.Columns[StringLookup.fg(32324)].Visible = false;

        snippetTextView.DataBindings.Clear();
        // The preview is bound to the same DataTable the grid uses, so they share a currency
        // manager and the preview follows the grid's current row.
        snippetTextView.DataBindings.Add(StringLookup.fg(32439), snippets, StringLookup.fg(32324));

        int rowCount = snippets.Rows.Count;
        string rowCountText = rowCount.ToString();
        // All rows start checked, so the row count appears on both sides of the separator.
        foundItemsCountLabel.Text = string.Concat(rowCountText, StringLookup.fg(32437), rowCountText);
    }

    internal string GetExportPath()
    {
        return snippetPathBox.Text;
    }

    internal IList<TraceableRecord> GetSelectedSnippets()
    {
        // Keeps only the rows whose boolean column converts to true and copies three of their
        // columns into new TraceableRecord objects. The list is built fresh on each call.
        return (snippetsGrid.DataSource as DataTable).Rows.Cast<DataRow>()
            .Where(row => Convert.ToBoolean(row[StringLookup.fg(24624)]))
            .Select(row => new TraceableRecord
            {
                Tag = row[StringLookup.fg(24633)].ToString(),
                Key = row[StringLookup.fg(24610)].ToString(),
                Value = row[StringLookup.fg(24599)].ToString()
            })
            .ToList();
    }

    private void OpenButtonClicked(object sender, EventArgs e)
    {
        using (SaveFileDialog dialog = new SaveFileDialog())
        {
            dialog.Title = StringLookup.fg(32421);
            dialog.Filter = StringLookup.fg(32409);
            dialog.RestoreDirectory = false;
            dialog.OverwritePrompt = true;
            dialog.FileName = defaultFileName;
            // Cancelling the dialog leaves the previous path unchanged.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            snippetPathBox.Text = dialog.FileName;
        }
    }

    private void SnippetsGridCellClicked(object sender, DataGridViewCellEventArgs e)
    {
        // Only clicks on the checkbox column of a data row toggle anything; header clicks arrive
        // with a RowIndex of -1.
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
        // The grid is ReadOnly, so the checkbox is flipped in code instead of through the grid's
        // own editing.
        grid[0, e.RowIndex].Value = !Convert.ToBoolean(grid[0, e.RowIndex].Value);

        int totalCount = snippetsGrid.Rows.Count;
        string totalText = totalCount.ToString();
        // Recounts every row on each change instead of keeping a running total; with 10 rows and 7
        // checked, the label shows 7, the separator, then 10.
        int checkedCount = snippetsGrid.Rows.Cast<DataGridViewRow>()
            .Count(row => Convert.ToBoolean(row.Cells[StringLookup.fg(24580)].Value));
        string checkedText = checkedCount.ToString();
        foundItemsCountLabel.Text = string.Concat(checkedText, StringLookup.fg(32509), totalText);

        // Otherwise, unchecking the select-all box would fire SelectAllCheckChanged and clear
        // every row.
        suppressSelectAll = true;
        selectAllCheckbox.Checked = false;
        suppressSelectAll = false;
    }

    private void SnippetsGridKeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode != Keys.Space)
        {
            return;
        }

        DataGridView grid = sender as DataGridView;
        if (grid.SelectedRows == null || grid.SelectedRows.Count == 0)
        {
            return;
        }

        // Each selected row is flipped on its own, so a mixed selection swaps its states instead
        // of becoming uniform.
        foreach (DataGridViewRow row in grid.SelectedRows)
        {
            int rowIndex = row.Index;
            grid[0, rowIndex].Value = !Convert.ToBoolean(grid[0, rowIndex].Value);
        }

        int count = snippetsGrid.Rows.Count;
        string totalText = count.ToString();
        count = snippetsGrid.Rows.Cast<DataGridViewRow>()
            .Count(row => Convert.ToBoolean(row.Cells[StringLookup.fg(24589)].Value));
        string checkedText = count.ToString();
        foundItemsCountLabel.Text = string.Concat(checkedText, StringLookup.fg(32511), totalText);

        suppressSelectAll = true;
        selectAllCheckbox.Checked = false;
        suppressSelectAll = false;
        skipNextCellClick = true;
    }

    private void SelectAllCheckChanged(object sender, EventArgs e)
    {
        if (suppressSelectAll)
        {
            return;
        }

        bool isChecked = selectAllCheckbox.Checked;
        foreach (DataGridViewRow row in snippetsGrid.Rows)
        {
            // Writes every row, including rows that already hold the target state.
            snippetsGrid[0, row.Index].Value = isChecked;
        }

        int rowCount = snippetsGrid.Rows.Count;
        string rowCountText = rowCount.ToString();
        if (isChecked)
        {
            foundItemsCountLabel.Text = string.Concat(rowCountText, StringLookup.fg(32481), rowCountText);
        }
        else
        {
            // When nothing is checked, the label is a fixed string followed by the total alone.
            foundItemsCountLabel.Text = string.Concat(StringLookup.fg(32483), rowCountText);
        }
    }

    private void SqlSnippetSettingsFormShown(object sender, EventArgs e)
    {
        // Clearing the current cell leaves no row highlighted when the form opens, and the caret
        // is placed at the end of the path text.
        snippetsGrid.CurrentCell = null;
        snippetPathBox.Focus();
        snippetPathBox.SelectionStart = snippetPathBox.Text.Length;
    }
}
