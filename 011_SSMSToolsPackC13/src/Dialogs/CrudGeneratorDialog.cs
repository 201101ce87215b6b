using System.Windows.Forms;

/// <summary>The CRUD stored-procedure generator: its options (prefixes, templates); OK generates the procedures of the selected table into the query window.</summary>
internal sealed class CrudGeneratorDialog : SettingsEditorDialog
{
    public CrudGeneratorDialog(ReplacementSettings settings)
        : base("CRUD Generator", SSMSToolsPackFeatures.CrudGenerator.CRUDGeneratorSettings.Instance())
    {
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        base.OnFormClosed(e);
        if (DialogResult == DialogResult.OK)
        {
            CrudGeneratorSettingsPage page = C13Host.Current.Feature<CrudGeneratorSettingsPage>();
            ExportProgress worker = new ExportProgress();
            if (page.RunInBackground(worker))
            {
                page.InsertIntoActiveDocument(worker);
            }
        }
    }
}
