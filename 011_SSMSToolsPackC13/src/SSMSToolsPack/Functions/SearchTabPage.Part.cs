using System;

/// <summary>The rest of SearchTabPage: dismissing the results clears the marks; cancelling forgets the matches found.</summary>
public partial class SearchTabPage
{
    private void OnResultsDismissed(object sender, EventArgs e)
    {
        if (this.b.ad.c != null && this.b.ad.c.e != null)
        {
            this.b.ad.c.e.b();
        }
        this.foundCells = null;
        this.currentMatch = 0;
    }

    private void OnSearchCancelled(object sender, EventArgs e)
    {
        this.foundCells = null;
        this.currentMatch = 0;
        (sender as C13SearchDialog)?.SetButtonEnabled(true);
    }
}
