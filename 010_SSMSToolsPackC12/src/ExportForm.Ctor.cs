using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The settings export form: one row a setting of every pack (ticked ones are exported), a title and a
/// description; Export writes them as XML to a file the user chooses. The two tab labels switch between the
/// settings and the description.
/// </summary>
internal sealed partial class ExportForm
{
    public ExportForm()
    {
        InitializeComponent();
        C12Host host = C12Host.Current;
        if (host == null)
        {
            return;
        }
        foreach (Quad pack in host.Packs)
        {
            ApplicationSettingsBase settings = pack.CurrentSettings;
            if (settings == null)
            {
                continue;
            }
            foreach (SettingsProperty property in settings.Properties)
            {
                object value = new SettingsPropertyValue(property) { PropertyValue = settings[property.Name] }.SerializedValue;
                ItemsGrid.Rows.Add(true, settings.GetType().Name + "." + property.Name, Convert.ToString(value));
            }
        }
    }

    /// <summary>Saves the export; false when the user cancels.</summary>
    private bool d(string xml)
    {
        using (SaveFileDialog dialog = new SaveFileDialog { Title = "Export settings as...", Filter = "XML files (*.xml)|*.xml", OverwritePrompt = true })
        {
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }
            File.WriteAllText(dialog.FileName, xml);
            return true;
        }
    }

    /// <summary>Shows the settings (the primary tab).</summary>
    private void f(object sender, EventArgs e)
    {
        ItemsGrid.Visible = true;
        descriptionPanel.Visible = false;
    }

    /// <summary>Shows the description (the secondary tab).</summary>
    private void g(object sender, EventArgs e)
    {
        ItemsGrid.Visible = false;
        descriptionPanel.Visible = true;
    }
}
