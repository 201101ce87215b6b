using System.Windows.Forms;
using SSMSToolsPackFeatures.Search;

/// <summary>The rest of SearchDialog: its shortcut link opens the search settings.</summary>
internal sealed partial class SearchDialog
{
  private void aa(object sender, LinkLabelLinkClickedEventArgs e)
  {
    using (SettingsDialog dialog = new SettingsDialog("Search in Grid Settings", SearchTabPageSettings.a()))
      dialog.ShowDialog(this);
    lblRunShortCut.Text = SearchTabPageSettings.a().RunSearchShortCut;
  }
}
