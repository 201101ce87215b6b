/*
 * Shows one bin in a control that fills its parent: a usage label, primary and secondary key
 * labels and a thin bar. The constructor builds the layout once, then Populate fills in text and
 * realigns the auto-sized labels.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class ItemView : UserControl
{
	private IContainer components;
	private Panel mainPanel;
	private Panel barPanel;
	private Label primaryLabel;
	private Label secondaryLabel;
	private Label usedLabel;

	#region Constructor

	public ItemView()
	{

		this.InitializeComponent();
		this.Dock = DockStyle.Fill;
	}
	#endregion
	public void Populate<T>(ValueBin<T> bin)
	{
		this.usedLabel.Text = (StringTable.fh(40648) + ((ResourceUsage)bin).Used);
		this.primaryLabel.Text = StringTable.fh(40662) + bin.FormatKey(bin.Primary);
		this.secondaryLabel.Text = (StringTable.fh(40668) + bin.FormatKey(bin.Secondary));
		// Runs after the text is set because AutoSize changes Width; e.g. 439 - 226 - 7 = 206
		// keeps it right-aligned.
		this.secondaryLabel.Left = ((this.mainPanel.Width - this.secondaryLabel.Width) - 7);
		this.barPanel.BackColor = Color.FromArgb(TableAccessor.IntAt(496));
		// Integer division, e.g. (439 - 326) / 4 = 28.
		this.usedLabel.Left = ((this.Width - this.usedLabel.Width) / 4);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		this.mainPanel = new Panel();
		this.usedLabel = new Label();
		this.barPanel = new Panel();
		this.primaryLabel = new Label();
		this.secondaryLabel = new Label();
		this.mainPanel.SuspendLayout();
		base.SuspendLayout();
		this.usedLabel.Anchor = AnchorStyles.Top;
		this.usedLabel.AutoSize = true;
		this.usedLabel.Location = new Point(72, 130);
		this.usedLabel.Name = StringTable.fh(40507);
		this.usedLabel.Size = new Size(326, 28);
		this.usedLabel.TabIndex = 166;
		this.usedLabel.Text = StringTable.fh(40683);
		this.usedLabel.TextAlign = ContentAlignment.MiddleCenter;
		this.barPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.barPanel.BackColor = SystemColors.Control;
		this.barPanel.BorderStyle = BorderStyle.FixedSingle;
		this.barPanel.Location = new Point(42, 110);
		this.barPanel.Name = StringTable.fh(40487);
		this.barPanel.Size = new Size(517, 7);
		this.barPanel.TabIndex = 1;
		this.primaryLabel.AutoSize = true;
		this.primaryLabel.Location = new Point(8, 42);
		this.primaryLabel.Name = StringTable.fh(40478);
		this.primaryLabel.Size = new Size(104, 28);
		this.primaryLabel.TabIndex = 4;
		this.primaryLabel.Text = StringTable.fh(40473);
		this.secondaryLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.secondaryLabel.AutoSize = true;
		this.secondaryLabel.Location = new Point(522, 42);
		this.secondaryLabel.Name = StringTable.fh(40674);
		this.secondaryLabel.Size = new Size(226, 28);
		this.secondaryLabel.TabIndex = 7;
		this.secondaryLabel.Text = StringTable.fh(40498);
		this.mainPanel.BackColor = SystemColors.Control;
		this.mainPanel.BorderStyle = BorderStyle.FixedSingle;
		this.mainPanel.Controls.Add(this.usedLabel);
		this.mainPanel.Controls.Add(this.barPanel);
		this.mainPanel.Controls.Add(this.primaryLabel);
		this.mainPanel.Controls.Add(this.secondaryLabel);
		this.mainPanel.Dock = DockStyle.Fill;
		this.mainPanel.Location = new Point(0, 0);
		this.mainPanel.Name = StringTable.fh(40462);
		this.mainPanel.Size = new Size(439, 145);
		this.mainPanel.TabIndex = 491;
		base.AutoScaleDimensions = new SizeF(7f, 17f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(this.mainPanel);
		base.Name = StringTable.fh(40521);
		base.Size = new Size(439, 145);
		this.mainPanel.ResumeLayout(false);
		this.mainPanel.PerformLayout();
		base.ResumeLayout(false);
	}
}
