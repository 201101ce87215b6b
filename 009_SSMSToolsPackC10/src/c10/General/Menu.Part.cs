using System;
using System.Net;
using System.Windows.Forms;
using SSMSToolsPackFeatures.General;
using SSMSToolsPackFeatures.Properties;

/// <summary>The rest of OptionsPage: the version the maker's update service publishes.</summary>
public partial class OptionsPage
{
    /// <summary>The latest published version, or null when the update service cannot be reached.</summary>
    private string FetchRemoteVersion(bool silentMode)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(GeneralSettings.Default().UpdateCheckUrl).Trim();
            }
        }
        catch (WebException ex)
        {
            if (!silentMode)
            {
                MessageBox.Show(ex.Message, Resources.Menu_UpdateMenu_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return null;
        }
    }
}
