using System.Net;
using System.Windows.Forms;

/// <summary>The rest of OptionsPage: the latest version number read from the update service (null when it cannot be read).</summary>
public partial class OptionsPage
{
    private string FetchLatestVersion(bool silent)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(SSMSToolsPackFeatures.General.GeneralSettings.GetInstance().UpdateCheckUrl).Trim();
            }
        }
        catch (WebException e)
        {
            if (!silent)
            {
                MessageBox.Show("The update service could not be reached: " + e.Message, "SSMS Tools Pack", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return null;
        }
    }
}
