using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// A feature's options dialog: one row a setting (a check box for a yes/no setting, a text box for a text or
/// number, named after the setting; lists are edited where the feature shows them). OK stores the values and
/// saves the settings; Cancel leaves them as they were.
/// </summary>
public class SettingsPropertyDialog : Form
{
    private readonly ApplicationSettingsBase settings;
    private readonly TableLayoutPanel rows;

    public SettingsPropertyDialog(string title, ApplicationSettingsBase settings)
    {
        this.settings = settings;
        Text = title;
        Name = GetType().Name;
        StartPosition = FormStartPosition.CenterParent;
        AutoSize = true;
        rows = new TableLayoutPanel { Name = "settingsPanel", ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true };
        foreach (SettingsProperty property in settings.Properties.Cast<SettingsProperty>().OrderBy(p => p.Name))
        {
            Control editor = Editor(property);
            if (editor == null)
            {
                continue;
            }
            rows.Controls.Add(new Label { Text = property.Name + ":", AutoSize = true, Anchor = AnchorStyles.Left });
            rows.Controls.Add(editor);
        }
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
        Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
        Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
        buttons.Controls.Add(cancelButton);
        buttons.Controls.Add(okButton);
        Controls.Add(rows);
        Controls.Add(buttons);
        AcceptButton = okButton;
        CancelButton = cancelButton;
    }

    private Control Editor(SettingsProperty property)
    {
        object value = settings[property.Name];
        if (property.PropertyType == typeof(bool))
        {
            return new CheckBox { Name = property.Name, Checked = (bool)value, AutoSize = true };
        }
        if (property.PropertyType == typeof(string) || property.PropertyType == typeof(int) || property.PropertyType == typeof(long))
        {
            return new TextBox { Name = property.Name, Text = Convert.ToString(value, CultureInfo.InvariantCulture), Width = 300 };
        }
        return null;
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (DialogResult == DialogResult.OK)
        {
            foreach (Control editor in rows.Controls)
            {
                SettingsProperty property = settings.Properties[editor.Name];
                if (property == null)
                {
                    continue;
                }
                settings[property.Name] = editor is CheckBox box ? box.Checked : Convert.ChangeType(editor.Text, property.PropertyType, CultureInfo.InvariantCulture);
            }
            settings.Save();
        }
        else
        {
            settings.Reload();
        }
        base.OnFormClosed(e);
    }
}
