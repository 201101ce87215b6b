using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// The rest of ResultsBrowser: it is given the action that opens a chosen text, lists the history texts found (one row
/// each), and shows the text of the row entered with the matches marked.
/// </summary>
internal sealed partial class ResultsBrowser
{
    internal void Attach(Action<string> openText)
    {
        Answers = new Dictionary<int, string>();
        Callback = openText;
    }

    /// <summary>Lists the texts found (column <paramref name="textColumn"/> of the rows) and marks the pattern in them.</summary>
    internal void ShowResults(DataTable results, string textColumn, string detailColumn, Regex pattern)
    {
        CodeMatch = pattern;
        AnswerListGrid.Rows.Clear();
        foreach (DataRow row in results.Rows)
        {
            AnswerListGrid.Rows.Add(Convert.ToString(row[textColumn]), Convert.ToString(row[detailColumn]));
        }
        NoResultsLabel.Visible = results.Rows.Count == 0;
    }

    private void OnAnswerListRowEnter(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0)
        {
            return;
        }
        string text = Convert.ToString(AnswerListGrid["Message", e.RowIndex].Value);
        MessageTextBox.Text = Convert.ToString(AnswerListGrid["Details", e.RowIndex].Value);
        QueryTextEditor.Text = text;
        if (CodeMatch != null)
        {
            foreach (Match match in CodeMatch.Matches(text))
            {
                QueryTextEditor.Select(match.Index, match.Length);
                QueryTextEditor.SelectionBackColor = System.Drawing.Color.DarkRed;
                QueryTextEditor.SelectionColor = System.Drawing.Color.WhiteSmoke;
            }
            QueryTextEditor.Select(0, 0);
        }
    }
}
