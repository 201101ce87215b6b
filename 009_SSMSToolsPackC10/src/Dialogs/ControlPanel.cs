using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.CrudGenerator;

/// <summary>
/// The CRUD generator's dialog: the schema whose tables get their procedures (empty: all schemas) and the
/// generator's settings; Generate runs the generator into the active query window.
/// </summary>
internal sealed class ControlPanel : SettingsDialog
{
    private readonly TextBox schemaTextBox;

    public ControlPanel(PageCache pageCache)
        : base("CRUD Generator", CRUDGeneratorSettings.Instance())
    {
        this.schemaTextBox = new TextBox { Name = "schemaTextBox", Dock = DockStyle.Top };
        this.Controls.Add(this.schemaTextBox);
        this.Controls.Add(new Label { Name = "schemaLabel", Text = "Schema (empty: all schemas):", Dock = DockStyle.Top, Height = 18 });
        AddButton("generateButton", "Generate", (sender, e) =>
        {
            CRUDGeneratorSettings.Instance().Save();
            C10Host.Current.FindFeature<CrudScriptGenerator>().Generate(this.schemaTextBox.Text, Tie.ConnectionManager.DatabaseName);
            this.Close();
        });
    }
}
