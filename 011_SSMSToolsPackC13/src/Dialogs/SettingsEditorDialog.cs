using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The options dialog of a feature: its settings in a property grid; OK saves them, Cancel reloads the saved values.
/// </summary>
internal class SettingsEditorDialog : Form
{
    private readonly ApplicationSettingsBase settings;

    public SettingsEditorDialog(string title, ApplicationSettingsBase settings)
    {
        this.settings = settings;
        Text = title;
        Size = new Size(520, 480);
        StartPosition = FormStartPosition.CenterParent;
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        Grid = new PropertyGrid { Name = "settingsGrid", Dock = DockStyle.Fill, SelectedObject = settings, ToolbarVisible = false };
        Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
        Button cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
        Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
        Buttons.Controls.Add(cancel);
        Buttons.Controls.Add(ok);
        Controls.Add(Grid);
        Controls.Add(Buttons);
        AcceptButton = ok;
        CancelButton = cancel;
    }

    protected PropertyGrid Grid { get; }

    protected FlowLayoutPanel Buttons { get; }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (settings != null)
        {
            if (DialogResult == DialogResult.OK)
            {
                settings.Save();
            }
            else
            {
                settings.Reload();
            }
        }
        base.OnFormClosed(e);
    }
}
