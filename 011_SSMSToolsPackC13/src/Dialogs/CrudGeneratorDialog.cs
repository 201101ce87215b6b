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
            try
            {
                if (page.RunInBackground(worker))
                {
                    page.InsertIntoActiveDocument(worker);
                }
            }
            catch (System.Exception ex) when (ex is System.Data.Common.DbException || ex is System.InvalidOperationException || ex is System.ArgumentException)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
