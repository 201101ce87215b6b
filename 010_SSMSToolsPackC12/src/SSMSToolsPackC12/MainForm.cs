/*
 * Shows a results control filling a window centered on its parent, with a thin colored strip
 * docked below it; pressing Escape closes the window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class C12MainForm : Form
{
	private IContainer components;

	private Panel bottomPanel;

	private SearchResultsControl resultsControl;

	/// <summary>
	/// KeyPreview lets the form see keys before its child controls do, so Escape closes the window
	/// even while the results control has focus.
	/// </summary>
	private void OnFormKeyDown(object sender, KeyEventArgs keyEventArgs)
	{
		if (keyEventArgs.KeyCode == Keys.Escape)
		{
			Close();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		bottomPanel = new Panel();
		this.resultsControl = new SearchResultsControl();
		this.SuspendLayout();
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(317, 316);
		base.Controls.Add(this.resultsControl);
		base.KeyPreview = true;
		base.Name = "SQLResolver";
		base.ShowIcon = false;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "SQL Result";
		bottomPanel.BackColor = Color.FromArgb(45, 125, 154);
		bottomPanel.Dock = DockStyle.Bottom;
		bottomPanel.Location = new Point(0, 316);
		bottomPanel.Margin = new Padding(4);
		bottomPanel.Name = "panel1";
		bottomPanel.Size = new Size(317, 22);
		bottomPanel.TabIndex = 1;
		this.resultsControl.Location = new Point(0, 0);
		this.resultsControl.Name = "sqlStatementBrowser1";
		this.resultsControl.Size = new Size(317, 316);
		this.resultsControl.TabIndex = 129;
		this.resultsControl.Dock = DockStyle.Fill;
		base.Controls.Add(bottomPanel);
		base.KeyDown += OnFormKeyDown;
		this.ResumeLayout(false);
	}
}
