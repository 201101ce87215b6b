using System;
using System.Collections.Generic;
using System.IO;
using SSMSToolsPackFeatures.Licensing;

/// <summary>
/// The other half of <see cref="LicenseGate"/>: the licence state read when the add-in starts. No licence key is
/// stored on this machine unless a licence file is there; the add-in runs in demo mode while the 30-day demo,
/// once started, has not ended.
/// </summary>
public partial class LicenseGate
{
    internal const int DemoDays = 30;

    internal override void Attach()
    {
        this.InstalledVersion = typeof(LicenseGate).Assembly.GetName().Version;
        this.licenseFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SSMS Tools Pack", "license.dat");
        this.LicenseKey = File.Exists(this.licenseFile) ? File.ReadAllText(this.licenseFile).Trim() : "";
        this.LicenseOwner = "";
        this.LastCheckTime = DateTime.Now;
        long demoStarted = SelmeTroLicensingSettings.GetInstance().DemoStarted;
        this.IsTrialMode = demoStarted != 0 && DateTime.Now - new DateTime(demoStarted) <= TimeSpan.FromDays(DemoDays);
        this.extraInfo = new Dictionary<string, string>
        {
            { "Reference code", Silent.MachineGuid },
            { "Demo", demoStarted == 0 ? "not started" : this.IsTrialMode ? "ends " + new DateTime(demoStarted).AddDays(DemoDays).ToShortDateString() : "ended" },
            { "Licence", this.LicenseKey == "" ? "none" : "not verified" }
        };
    }
}

/// <summary>The About box (product, version, copyright, web page), on the SSMS Tools Pack menu next to Licensing.</summary>
public partial class LicenseGate
{
    private bool ShowAbout()
    {
        using (SelmeTroAboutForm about = new SelmeTroAboutForm())
        {
            about.ShowDialog(Doublet.MainWindow);
        }
        return true;
    }
}
