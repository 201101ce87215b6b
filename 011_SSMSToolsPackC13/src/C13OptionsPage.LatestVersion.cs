using System.Net;
using System.Windows.Forms;

/// <summary>The rest of C13OptionsPage: the latest version number read from the update service (null when it cannot be read).</summary>
public partial class C13OptionsPage
{
    private string FetchLatestVersion(bool silent)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(SSMSToolsPackFeatures.General.GeneralSettings.Default().UpdateCheckUrl).Trim();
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
