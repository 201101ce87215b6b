using System.Collections.Generic;
using SSMSToolsPackFeatures.Licensing;

/// <summary>
/// The other half of <see cref="LicensingForm"/>: the form opens on the licence session and lists its state.
/// </summary>
internal sealed partial class SelmeTroLicensingForm
{
    public SelmeTroLicensingForm(LicenseGate session)
    {
        this.InitializeComponent();
        this.Session = session;
        this.chkShowActivationAtStartup.Checked = SelmeTroLicensingSettings.GetInstance().ShowAtStartup;
        this.dgStatus.Rows.Add("Product", session.GetDescription());
        foreach (KeyValuePair<string, string> item in session.GetExtraInfo() ?? new Dictionary<string, string>())
        {
            this.dgStatus.Rows.Add(item.Key, item.Value);
        }
    }
}
