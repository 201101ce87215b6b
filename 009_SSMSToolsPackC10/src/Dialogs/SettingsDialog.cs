using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The settings dialogs of the features: a feature's settings in a property grid; OK saves them, Cancel takes the
/// saved values back. Derived dialogs add their own buttons to the button bar.
/// </summary>
internal class SettingsDialog : Form
{
	private readonly ApplicationSettingsBase settings;

	protected readonly FlowLayoutPanel buttonBar;

	protected readonly PropertyGrid propertyGrid;

	public SettingsDialog(string title, ApplicationSettingsBase settings)
	{
		this.settings = settings;
		this.Text = title;
		this.Name = GetType().Name;
		this.Size = new Size(520, 480);
		this.StartPosition = FormStartPosition.CenterParent;
		this.propertyGrid = new PropertyGrid { Name = "propertyGrid", Dock = DockStyle.Fill, SelectedObject = settings, ToolbarVisible = false };
		this.buttonBar = new FlowLayoutPanel { Name = "buttonBar", Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
		Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK };
		Button cancelButton = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
		okButton.Click += (sender, e) => this.settings.Save();
		cancelButton.Click += (sender, e) => this.settings.Reload();
		this.buttonBar.Controls.Add(cancelButton);
		this.buttonBar.Controls.Add(okButton);
		this.Controls.Add(this.propertyGrid);
		this.Controls.Add(this.buttonBar);
		this.AcceptButton = okButton;
		this.CancelButton = cancelButton;
	}

	/// <summary>Adds a button that runs an action of the dialog.</summary>
	protected Button AddButton(string name, string text, EventHandler click)
	{
		Button button = new Button { Name = name, Text = text, AutoSize = true };
		button.Click += click;
		this.buttonBar.Controls.Add(button);
		return button;
	}
}
