using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The rest of HighlightViewer: what its owner hands it (the action that opens a command in a query window) and
/// the preview of the row the user moves to.
/// </summary>
internal sealed partial class HighlightViewer
{
    internal void Attach(Action<string> openCommand)
    {
        this.searchResultAction = openCommand;
        this.runnerSearchCommands = new Dictionary<int, string>();
    }

    private void dataGridResults_RowEnter(object sender, DataGridViewCellEventArgs eventArgument)
    {
        if (this.refreshInProgress || eventArgument.RowIndex < 0)
        {
            return;
        }
        this.outputSearchResults.Text = Convert.ToString(this.dataGridSearchResults[StringLookup.fg(13310), eventArgument.RowIndex].Value);
    }
}

/// <summary>The saved tab sessions shown by the viewer: a row per saved window (its text, its caption).</summary>
internal sealed partial class HighlightViewer
{
    internal void ShowSessions(IEnumerable<KeyValuePair<string, string>> windows)
    {
        this.refreshInProgress = true;
        this.dataGridSearchResults.Rows.Clear();
        foreach (KeyValuePair<string, string> window in windows)
        {
            int row = this.dataGridSearchResults.Rows.Add();
            this.dataGridSearchResults[StringLookup.fg(13310), row].Value = window.Value;
            this.dataGridSearchResults[StringLookup.fg(13428), row].Value = window.Key;
        }
        this.refreshInProgress = false;
    }
}
