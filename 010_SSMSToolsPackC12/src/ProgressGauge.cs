/*
 * A WinForms user control that shows where two values of a record fall within its range, as
 * markers over a bar with text labels. ShowProgress writes the record's item, tag and values into
 * the labels. It then places one marker for Reserved and one for Offset by their share of the span
 * from Counts.Value to Tag.Value. Each value's label is put on whichever side of its marker keeps
 * it inside the panel. The constructor runs InitializeComponent, which builds every control
 * ShowProgress uses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class ProgressGauge : UserControl
{
	private IContainer components;
	private Panel panel;
	private Panel averageMarker;
	private Panel currentMarker;
	private Panel progressBar;
	private Label firstLabel;
	private Label secondLabel;
	private Label averageLabel;
	private Label rateLabel;
	private Label rangeEndLabel;
	private Label rangeStartLabel;

	public ProgressGauge()
	{
		this.InitializeComponent();
		this.Dock = (DockStyle)ConstantLookup.GetInt(22);
	}

	public void ShowProgress(RangeRecord record)
	{
		this.progressBar.BackColor = Color.FromArgb(ConstantLookup.GetInt(497));
		// Math.Min caps the length, so a string shorter than the cap is kept whole instead of
		// making Substring throw.
		string item = record.Item.Substring(ConstantLookup.GetInt(0), Math.Min(record.Item.Length, ConstantLookup.GetInt(219)));
		string tag = ((CountTable<string>)record).Tag.Substring(ConstantLookup.GetInt(0), Math.Min(((CountTable<string>)record).Tag.Length, ConstantLookup.GetInt(219)));
		this.firstLabel.Text = StringTable.fi(63324) + item;
		this.secondLabel.Text = StringTable.fi(63336) + tag;
		this.averageLabel.Text = StringTable.fi(63266) + record.Reserved.ToString(StringTable.fi(63341));
		this.rateLabel.Text = StringTable.fi(63322) + record.Offset.ToString(StringTable.fi(63341));
		this.rangeStartLabel.Text = string.Format(StringTable.fi(63350), record.Counts.Value, record.Counts.Key);
		this.rangeEndLabel.Text = string.Format(StringTable.fi(63240), record.Tag.Value, record.Tag.Key);
		// rangeEndLabel auto-sizes, so it is right-aligned again after its text changes, inset
		// from the panel edge.
		this.rangeEndLabel.Left = this.panel.Width - this.rangeEndLabel.Width - ConstantLookup.GetInt(7);

		// Reserved's position as a fraction of the span; a zero span yields NaN or infinity, which
		// the next check replaces with a fixed fallback.
		double averageRatio = (record.Reserved - record.Counts.Value) / ((record.Tag.Value - record.Counts.Value) * ConstantLookup.GetDouble(7));
		if (double.IsNaN(averageRatio) || double.IsInfinity(averageRatio))
		{
			averageRatio = ConstantLookup.GetDouble(2);
		}
		this.averageMarker.Left = this.progressBar.Left + Convert.ToInt32(averageRatio * this.progressBar.Width);
		// Past a threshold ratio, the bar's left offset is taken back off.
		if (averageRatio > ConstantLookup.GetDouble(14))
		{
			this.averageMarker.Left -= this.progressBar.Left;
		}
		// Near the right edge the label sits left of the marker, otherwise just right of it.
		if (this.averageMarker.Left > this.panel.Width - this.averageLabel.Width)
		{
			this.averageLabel.Left = this.averageMarker.Left - this.averageLabel.Width;
		}
		else
		{
			this.averageLabel.Left = this.averageMarker.Right;
		}

		// Same placement steps as the average marker, driven by Offset.
		double currentRatio = (record.Offset - record.Counts.Value) / ((record.Tag.Value - record.Counts.Value) * ConstantLookup.GetDouble(7));
		if (double.IsNaN(currentRatio) || double.IsInfinity(currentRatio))
		{
			currentRatio = ConstantLookup.GetDouble(2);
		}
		this.currentMarker.Left = this.progressBar.Left + Convert.ToInt32(currentRatio * this.progressBar.Width);
		if (currentRatio > ConstantLookup.GetDouble(14))
		{
			this.currentMarker.Left -= this.progressBar.Left;
		}
		if (this.currentMarker.Left > this.panel.Width - this.rateLabel.Width)
		{
			this.rateLabel.Left = this.currentMarker.Left - this.rateLabel.Width;
		}
		else
		{
			this.rateLabel.Left = this.currentMarker.Right;
		}
	}

	protected override void Dispose(bool disposing)
	{
		// components is only disposed on an explicit dispose and when it exists.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.panel = new Panel();
		this.rangeEndLabel = new Label();
		this.rangeStartLabel = new Label();
		this.averageMarker = new Panel();
		this.currentMarker = new Panel();
		this.progressBar = new Panel();
		this.firstLabel = new Label();
		this.secondLabel = new Label();
		this.averageLabel = new Label();
		this.rateLabel = new Label();
		this.panel.SuspendLayout();
		base.SuspendLayout();
		this.panel.BackColor = SystemColors.Control;
		this.panel.BorderStyle = (BorderStyle)ConstantLookup.GetInt(1);
		this.panel.Controls.Add(this.rangeEndLabel);
		this.panel.Controls.Add(this.rangeStartLabel);
		this.panel.Controls.Add(this.averageMarker);
		this.panel.Controls.Add(this.currentMarker);
		this.panel.Controls.Add(this.progressBar);
		this.panel.Controls.Add(this.firstLabel);
		this.panel.Controls.Add(this.secondLabel);
		this.panel.Controls.Add(this.averageLabel);
		this.panel.Controls.Add(this.rateLabel);
		this.panel.Dock = (DockStyle)ConstantLookup.GetInt(22);
		this.panel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
		this.panel.Name = "panel1";
		this.panel.Size = new Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(282));
		this.panel.TabIndex = ConstantLookup.GetInt(491);
		this.rangeEndLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
		this.rangeEndLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
		this.rangeEndLabel.Location = new Point(ConstantLookup.GetInt(474), ConstantLookup.GetInt(42));
		this.rangeEndLabel.Name = "completed_small";
		this.rangeEndLabel.Size = new Size(ConstantLookup.GetInt(103), ConstantLookup.GetInt(28));
		this.rangeEndLabel.TabIndex = ConstantLookup.GetInt(37);
		this.rangeEndLabel.Text = "100 %";
		this.rangeStartLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
		this.rangeStartLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(42));
		this.rangeStartLabel.Name = "completed_pf";
		this.rangeStartLabel.Size = new Size(ConstantLookup.GetInt(374), ConstantLookup.GetInt(28));
		this.rangeStartLabel.TabIndex = ConstantLookup.GetInt(340);
		this.rangeStartLabel.Text = "0 - 0";
		this.averageMarker.BackColor = Color.Green;
		this.averageMarker.Location = new Point(ConstantLookup.GetInt(434), ConstantLookup.GetInt(258));
		this.averageMarker.Name = "avg";
		this.averageMarker.Size = new Size(ConstantLookup.GetInt(4), ConstantLookup.GetInt(24));
		this.averageMarker.TabIndex = ConstantLookup.GetInt(501);
		this.currentMarker.BackColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
		this.currentMarker.ForeColor = SystemColors.ControlText;
		this.currentMarker.Location = new Point(ConstantLookup.GetInt(434), ConstantLookup.GetInt(262));
		this.currentMarker.Name = "info";
		this.currentMarker.Size = new Size(ConstantLookup.GetInt(4), ConstantLookup.GetInt(24));
		this.currentMarker.TabIndex = ConstantLookup.GetInt(115);
		this.progressBar.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
		this.progressBar.BackColor = SystemColors.Control;
		this.progressBar.BorderStyle = (BorderStyle)ConstantLookup.GetInt(1);
		this.progressBar.Location = new Point(ConstantLookup.GetInt(42), ConstantLookup.GetInt(192));
		this.progressBar.Name = "progress";
		this.progressBar.Size = new Size(ConstantLookup.GetInt(517), ConstantLookup.GetInt(7));
		this.progressBar.TabIndex = ConstantLookup.GetInt(1);
		this.firstLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
		this.firstLabel.AutoEllipsis = ConstantLookup.GetInt(1) != 0;
		this.firstLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(95));
		this.firstLabel.Name = "a";
		this.firstLabel.Size = new Size(ConstantLookup.GetInt(518), ConstantLookup.GetInt(28));
		this.firstLabel.TabIndex = ConstantLookup.GetInt(4);
		this.firstLabel.Text = "Done event of 1";
		this.secondLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
		this.secondLabel.AutoEllipsis = ConstantLookup.GetInt(1) != 0;
		this.secondLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(106));
		this.secondLabel.Name = "b";
		this.secondLabel.Size = new Size(ConstantLookup.GetInt(518), ConstantLookup.GetInt(28));
		this.secondLabel.TabIndex = ConstantLookup.GetInt(7);
		this.secondLabel.Text = "Done event of 2";
		this.averageLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
		this.averageLabel.BackColor = SystemColors.Control;
		this.averageLabel.ForeColor = Color.Green;
		this.averageLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(236));
		this.averageLabel.Name = "avg_time_pf";
		this.averageLabel.Size = new Size(ConstantLookup.GetInt(90), ConstantLookup.GetInt(28));
		this.averageLabel.TabIndex = ConstantLookup.GetInt(41);
		this.averageLabel.Text = "time_pf";
		this.rateLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
		this.rateLabel.ForeColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
		this.rateLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(262));
		this.rateLabel.Name = "pf";
		this.rateLabel.Size = new Size(ConstantLookup.GetInt(67), ConstantLookup.GetInt(28));
		this.rateLabel.TabIndex = ConstantLookup.GetInt(30);
		this.rateLabel.Text = "pf/sec";
		base.AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
		base.AutoScaleMode = (AutoScaleMode)ConstantLookup.GetInt(1);
		base.Controls.Add(this.panel);
		base.Name = "PerformanceManual";
		base.Size = new Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(282));
		this.panel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
		this.panel.PerformLayout();
		base.ResumeLayout(ConstantLookup.GetInt(0) != 0);
	}
}
