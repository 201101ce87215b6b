/// <summary>The rest of LicensingForm: its creation.</summary>
internal sealed partial class LicensingForm
{
    public LicensingForm()
    {
        this.InitializeComponent();
    }
}
