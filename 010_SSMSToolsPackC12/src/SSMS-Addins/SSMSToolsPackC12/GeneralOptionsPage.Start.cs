using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using SSMSToolsPackFeatures.General;

/// <summary>
/// The general options' start (their Tools-menu commands with the About dialog, What's New once a version, and
/// the quiet update check when the options ask for it), every pack whose settings are exported and imported, and
/// the update service's answer.
/// </summary>
public partial class GeneralOptionsPage
{
    protected internal override void Start()
    {
        AddControlsToForm();
        if (FrameBase.CommandBar != null)
        {
            var about = FrameBase.AddCommand(EnvDTE80.vsCommandControlType.vsCommandControlTypeButton, "Tools.SSMSToolsPack4.About", "About");
            about.AddTo(FrameBase.CommandBar);
            about.AddEventHandler(ShowAbout);
        }
        if (GeneralSettings.Default().WhatsNewLastShownVersion != typeof(WhatsNewForm).Assembly.GetName().Version.ToString())
        {
            new WhatsNewForm().Show(C12Link.OwnerWindow);
        }
        if (GeneralSettings.Default().CheckForUpdatesAtStartup)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += checkForUpdatesWorker;
            worker.RunWorkerAsync();
        }
    }

    private bool ShowAbout()
    {
        using (AboutDialog dialog = new AboutDialog())
        {
            dialog.ShowDialog(C12Link.OwnerWindow);
        }
        return true;
    }

    public IList<Quad> TotalPacksCollection
    {
        get { return Host.Packs; }
    }

    /// <summary>The latest version the update service names; "" when it cannot be reached (said unless quiet).</summary>
    private string RequestRemoteVersion(bool quietMode)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(WebServiceSettings.Default.UpdateServerUrl).Trim();
            }
        }
        catch (WebException ex)
        {
            if (!quietMode)
            {
                MessageBox.Show("The update service could not be reached: " + ex.Message, "Update check", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return "";
        }
    }
}
