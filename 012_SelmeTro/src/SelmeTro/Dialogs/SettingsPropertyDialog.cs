using System.Configuration;
using System.Windows.Forms;

/// <summary>
/// A feature's options dialog: the feature's settings in a property grid; OK saves them, Cancel reads them back.
/// </summary>
public class SettingsPropertyDialog : Form
{
    private readonly ApplicationSettingsBase settings;
    private readonly PropertyGrid propertyGrid;
    private readonly Button okButton;
    private readonly Button cancelButton;

    public SettingsPropertyDialog(string title, ApplicationSettingsBase settings)
    {
        this.settings = settings;
        Text = title;
        Name = GetType().Name;
        ClientSize = new System.Drawing.Size(460, 420);
        StartPosition = FormStartPosition.CenterParent;
        propertyGrid = new PropertyGrid { Name = "propertyGrid", Dock = DockStyle.Fill, SelectedObject = settings, ToolbarVisible = false };
        Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
        okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Left = 290, Top = 6 };
        cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 375, Top = 6 };
        buttons.Controls.Add(okButton);
        buttons.Controls.Add(cancelButton);
        Controls.Add(propertyGrid);
        Controls.Add(buttons);
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (DialogResult == DialogResult.OK)
        {
            settings.Save();
        }
        else
        {
            settings.Reload();
        }
        base.OnFormClosed(e);
    }
}
