using System.Windows.Forms;

/// <summary>Exports all features' settings to an XML file or imports them from one (the options page's export and import).</summary>
internal sealed class XmlExportForm : SettingsEditorDialog
{
    public XmlExportForm()
        : base("Export / Import Settings", null)
    {
        C13OptionsPage page = C13Host.Current.Feature<C13OptionsPage>();
        Button export = new Button { Name = "exportButton", Text = "Export...", AutoSize = true };
        Button import = new Button { Name = "importButton", Text = "Import...", AutoSize = true };
        export.Click += (sender, e) => page.ExportSettingsDialog();
        import.Click += (sender, e) => page.ImportSettingsDialog();
        Buttons.Controls.Add(export);
        Buttons.Controls.Add(import);
        Grid.Visible = false;
    }
}
