/*
 * ActivateTab makes one tab the active one. It hides every tab's info panel, shows the chosen
 * tab's panel, puts its caption in the remark box and its stored text in the output box. When a
 * filter pattern is set, it then paints each match dark red.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class HighlightViewer
{
    private void ActivateTab(ImageOverlayControl selectedTab)
    {
        // A null tab, such as when no tab matched the wanted index, leaves the display unchanged.
        if (selectedTab == null)
        {
            return;
        }

        List<ImageOverlayControl> list = metadataTabContainerPanel.Controls.OfType<ImageOverlayControl>().ToList();

        list.ForEach(delegate(ImageOverlayControl c)
        {
            c.HideInfoPanel();
        });

        selectedTab.ShowInfoPanel();
        textBoxRemark.Text = selectedTab.GetCaption();

        string commandText = "";
        // On a miss, TryGetValue sets commandText to null.
        runnerSearchCommands.TryGetValue(selectedTab.GetHashCode(), out commandText);
        outputSearchResults.Text = commandText;

        if (sqlFilteringRegex == null)
        {
            return;
        }

        // Colours are reset over the whole text first, so highlights from the previously shown tab
        // do not remain.
        outputSearchResults.SelectAll();
        outputSearchResults.SelectionBackColor = Color.White;
        outputSearchResults.SelectionColor = Color.Black;

        foreach (Match match in sqlFilteringRegex.Matches(outputSearchResults.Text))
        {
            outputSearchResults.Select(match.Index, match.Length);
            outputSearchResults.SelectionBackColor = Color.DarkRed;
            outputSearchResults.SelectionColor = Color.WhiteSmoke;
        }

        // Collapsing the selection to the start leaves no highlighted selection and restores
        // default colours at the caret.
        outputSearchResults.Select(0, 0);
        outputSearchResults.SelectionBackColor = Color.White;
        outputSearchResults.SelectionColor = Color.Black;
    }
}
