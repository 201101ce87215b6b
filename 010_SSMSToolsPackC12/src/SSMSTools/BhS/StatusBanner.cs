/*
 * A Windows Forms control that shows a range's used value, item and tag as labels above an accent
 * strip inside a bordered panel. UpdateLabels rewrites the label texts, then moves the used and
 * tag labels based on their new widths. The constructor runs InitializeComponent first, because
 * UpdateLabels writes to the controls it creates.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class StatusBanner : UserControl
{
	public StatusBanner()
	{
		this.InitializeComponent();
		base.Dock = (DockStyle)ConstantLookup.GetInt(22);
	}

	public void UpdateLabels<T>(FormattedRange<T> range)
	{
		this.usedLabel.Text = StringTable.fi(62414) + range.Used;
		// This runs after the text is set, so the width used is that of the new text.
		this.usedLabel.Left = (this.Width - this.usedLabel.Width) / ConstantLookup.GetInt(4);
		this.itemLabel.Text = StringTable.fi(62426) + range.KeyToString(((CountTable<T>)range).Item);
		this.tagLabel.Text = StringTable.fi(62428) + range.KeyToString(range.Tag);
		this.tagLabel.Left = this.containerPanel.Width - this.tagLabel.Width - ConstantLookup.GetInt(7);
		this.accentPanel.BackColor = Color.FromArgb(ConstantLookup.GetInt(496));
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private IContainer components = null;
	private Panel containerPanel;
	private Panel accentPanel;
	private Label itemLabel;
	private Label tagLabel;
	private Label usedLabel;

	private void InitializeComponent()
	{
		this.containerPanel = new Panel();
		this.usedLabel = new Label();
		this.accentPanel = new Panel();
		this.itemLabel = new Label();
		this.tagLabel = new Label();
		this.containerPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// containerPanel
		// 
		this.containerPanel.BackColor = SystemColors.Control;
		this.containerPanel.BorderStyle = (BorderStyle)ConstantLookup.GetInt(1);
		this.containerPanel.Controls.Add(this.usedLabel);
		this.containerPanel.Controls.Add(this.accentPanel);
		this.containerPanel.Controls.Add(this.itemLabel);
		this.containerPanel.Controls.Add(this.tagLabel);
		this.containerPanel.Dock = (DockStyle)ConstantLookup.GetInt(22);
		this.containerPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
		this.containerPanel.Name = StringTable.fi(62292);
		this.containerPanel.Size = new Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(145));
		this.containerPanel.TabIndex = ConstantLookup.GetInt(491);
		// 
		// usedLabel
		// 
		this.usedLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(8);
		this.usedLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
		this.usedLabel.Location = new Point(ConstantLookup.GetInt(72), ConstantLookup.GetInt(130));
		this.usedLabel.Name = StringTable.fi(62460);
		this.usedLabel.Size = new Size(ConstantLookup.GetInt(326), ConstantLookup.GetInt(28));
		this.usedLabel.TabIndex = ConstantLookup.GetInt(166);
		this.usedLabel.Text = StringTable.fi(62377);
		this.usedLabel.TextAlign = (ContentAlignment)ConstantLookup.GetInt(40);
		// 
		// accentPanel
		// 
		this.accentPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
		this.accentPanel.BackColor = SystemColors.Control;
		this.accentPanel.BorderStyle = (BorderStyle)ConstantLookup.GetInt(1);
		this.accentPanel.Location = new Point(ConstantLookup.GetInt(42), ConstantLookup.GetInt(110));
		this.accentPanel.Name = StringTable.fi(62432);
		this.accentPanel.Size = new Size(ConstantLookup.GetInt(517), ConstantLookup.GetInt(7));
		this.accentPanel.TabIndex = ConstantLookup.GetInt(1);
		// 
		// itemLabel
		// 
		this.itemLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
		this.itemLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(42));
		this.itemLabel.Name = StringTable.fi(62455);
		this.itemLabel.Size = new Size(ConstantLookup.GetInt(104), ConstantLookup.GetInt(28));
		this.itemLabel.TabIndex = ConstantLookup.GetInt(4);
		this.itemLabel.Text = StringTable.fi(62303);
		// 
		// tagLabel
		// 
		this.tagLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
		this.tagLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
		this.tagLabel.Location = new Point(ConstantLookup.GetInt(522), ConstantLookup.GetInt(42));
		this.tagLabel.Name = StringTable.fi(62368);
		this.tagLabel.Size = new Size(ConstantLookup.GetInt(226), ConstantLookup.GetInt(28));
		this.tagLabel.TabIndex = ConstantLookup.GetInt(7);
		this.tagLabel.Text = StringTable.fi(62308);
		// 
		// StatusBanner
		// 
		this.AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
		this.AutoScaleMode = (AutoScaleMode)ConstantLookup.GetInt(1);
		this.Controls.Add(this.containerPanel);
		this.Name = StringTable.fi(62338);
		this.Size = new Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(145));
		this.containerPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
		this.containerPanel.PerformLayout();
		this.ResumeLayout(ConstantLookup.GetInt(0) != 0);
	}
}
