using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using SSMSToolsPackFeatures.Licensing;

[global::System.Runtime.InteropServices.ComVisible(false)]
public partial class LicenseGate : Quadruple
{
    static LicenseGate()
    {
        SSMSToolsPackFeatures.Licensing.SelmeTroLicensingSettings.GetInstance().Context["ssmstt_validated"] = "True";
    }

    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get
        {
            return SSMSToolsPackFeatures.Licensing.SelmeTroLicensingSettings.GetInstance();
        }
    }

    internal void First()
    {
        Process.Start("https://www.addin-vendor.example/DownloadFree");
    }

    internal void Third()
    {
        if (this.licenseFile == "")
        {
            return;
        }
        try
        {
            System.IO.File.Delete(this.licenseFile);
        }
        catch
        {
            throw new Exception("SSMS Tools Pack could not delete license.dat" + Environment.NewLine + "Try running visual studio as an Administrator.");
        }
        try
        {
            if (new LicenseBuilder(Silent.MachineGuid).Validate(this.LicenseKey) < EmbeddedDataReader.GetInt(1))
            {
                throw new Exception(string.Concat(new string[]
                {
                    "Unable to verify your existing license.dat",
                    Environment.NewLine,
                    "You will need a new license, contact Contoso Ltd for more information.",
                    Environment.NewLine,
                    "*v:",
                    this.LicenseKey,
                    "*u:",
                    Silent.MachineGuid,
                    Environment.NewLine,
                    Environment.NewLine
                }));
            }
        }
        catch
        {
            throw new Exception(string.Concat(new string[]
            {
                "Unable to verify your existing license.dat",
                Environment.NewLine,
                "You will need a new license, contact Contoso Ltd for more information.",
                Environment.NewLine,
                "*v:",
                this.LicenseKey,
                "*u:",
                Silent.MachineGuid,
                Environment.NewLine,
                Environment.NewLine
            }));
        }
    }

    internal IDictionary<string, string> GetExtraInfo()
    {
        return this.extraInfo;
    }

    public string GetDescription()
    {
        return (string)ReflectionInvoker.Invoke(6684004, MethodBase.GetMethodFromHandle(MethodBase.GetCurrentMethod().MethodHandle, base.GetType().TypeHandle), this, null);
    }

    private bool ShowLicensingForm()
    {
        using (SelmeTroLicensingForm licensingForm = new SelmeTroLicensingForm(this))
        {
            licensingForm.ShowDialog();
        }
        return EmbeddedDataReader.GetInt(1) != 0;
    }

    private IDictionary<string, string> extraInfo;

    internal bool IsTrialMode;

    internal Version InstalledVersion;

    private string licenseFile;

    internal string LicenseKey;

    internal string LicenseOwner;

    internal DateTime LastCheckTime;
}
