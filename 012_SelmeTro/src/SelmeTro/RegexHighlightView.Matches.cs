using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// The other half of <see cref="RegexHighlightView"/>: fills the view with the files that matched (one result row
/// and one card each, with the number of hits), and shows a row's card when the row is entered.
/// </summary>
internal sealed partial class RegexHighlightView
{
    internal void ShowMatches(IList<string> files, Regex pattern, Action<string> open)
    {
        ResetView();
        highlightPattern = pattern;
        openScript = open;
        int count = 0;
        foreach (string file in files)
        {
            string content = File.ReadAllText(file);
            int hits = pattern.Matches(content).Count;
            dgSearchResults.Rows.Add(file, hits);
            ImageCard card = new ImageCard(count++);
            card.SetTitle(Path.GetFileName(file));
            card.AddSelected(OnCardSelected);
            cardContents[card.GetHashCode()] = content;
            pnConversation.Controls.Add(card);
        }
        lblNbHit.Text = files.Count + " file(s)";
    }

    private void OnRowEnter(object sender, DataGridViewCellEventArgs e)
    {
        if (isSelectingCard || e.RowIndex < 0)
        {
            return;
        }
        ImageCard card = pnConversation.Controls.OfType<ImageCard>().FirstOrDefault(c => c.GetCount() == e.RowIndex);
        ShowCard(card);
    }
}
