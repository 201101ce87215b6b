using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The options of the CRUD generator, with a button that generates the procedures of the selected table.
/// </summary>
public class ControlHost2 : C12SettingsDialog
{
    public ControlHost2(ReplacementTextsPage page)
        : base("SSMS Tools Pack - CRUD Generator", SSMSToolsPackFeatures.CrudGenerator.CRUDGeneratorSettings.Default)
    {
        Button generate = new Button { Name = "generateButton", Text = "Generate", Location = new Point(10, 8), Size = new Size(75, 23) };
        generate.Click += (sender, e) => C12Host.Current.Pack<CrudGeneratorCommand>().Generate();
        Controls[1].Controls.Add(generate);
    }
}
