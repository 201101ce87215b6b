using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The options dialog of one feature: its settings in a property grid; OK saves them, Cancel reloads them.
/// Each feature's dialog is this form over that feature's settings.
/// </summary>
public class C12SettingsDialog : Form
{
    private readonly ApplicationSettingsBase settings;

    public C12SettingsDialog(string title, ApplicationSettingsBase settings)
    {
        this.settings = settings;
        Text = title;
        ClientSize = new Size(460, 420);
        StartPosition = FormStartPosition.CenterParent;
        MinimizeBox = false;
        MaximizeBox = false;
        ShowInTaskbar = false;

        PropertyGrid grid = new PropertyGrid { Name = "settingsGrid", Dock = DockStyle.Fill, SelectedObject = settings, ToolbarVisible = false };
        Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(290, 8), Size = new Size(75, 23) };
        Button cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(375, 8), Size = new Size(75, 23) };
        buttons.Controls.Add(ok);
        buttons.Controls.Add(cancel);
        Controls.Add(grid);
        Controls.Add(buttons);
        AcceptButton = ok;
        CancelButton = cancel;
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
