using System;
using System.Windows.Forms;

/// <summary>
/// The rest of C13SearchDialog: the add-accessor form of its events the search page calls, whether to search the current
/// grid only (<c>i</c>), and the shortcut link, which shows where the shortcut is set.
/// </summary>
internal sealed partial class C13SearchDialog
{
    public void AddSearchStarted(EventHandler handler)
    {
        SearchStarted += handler;
    }

    public void AddSearchCancelled(EventHandler handler)
    {
        SearchCancelled += handler;
    }

    public void AddResultsDismissed(EventHandler handler)
    {
        ResultsDismissed += handler;
    }

    /// <summary>True when the search covers the current one only ("текущей базе данных"), false for all.</summary>
    public bool i()
    {
        return inSelectedDBComboBox.SelectedIndex <= 0;
    }

    private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        MessageBox.Show(this, "Tools > Options > Environment > Keyboard: SSMSToolsPack.C13.SearchTabPage.ShowSearchDialog", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}
