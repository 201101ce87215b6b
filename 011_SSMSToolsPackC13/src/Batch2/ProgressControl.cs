/*
 * A WinForms control that shows two names, a lower and an upper bound, and two scores, and places
 * a thin marker panel for each score along a horizontal bar according to where the score falls
 * between the bounds. The constructor builds the child controls, and ShowStatus then reads their
 * current widths to place the markers and labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class ProgressControl : UserControl

{

	private System.ComponentModel.IContainer components;

	private Panel containerPanel;

	private Panel reservedMarker;

	private Panel ratioMarker;

	private Panel scaleBar;

	private Label primaryLabel;

	private Label secondaryLabel;

	private Label reservedLabel;

	private Label ratioLabel;

	private Label upperRangeLabel;

	private Label lowerRangeLabel;


	public ProgressControl()

	{

		InitializeComponent();

		Dock = DockStyle.Fill;

	}


	public void ShowStatus(MeasurementRange range)

	{

		scaleBar.BackColor = Color.FromArgb(0xFF, 0xB4, 0xB5);

		// Names are cut to at most 99 characters, and shorter ones are kept whole.
		string buzzName = ((C13Tally<string>)range).Primary.Substring(0, Math.Min(((C13Tally<string>)range).Primary.Length, 99));

		primaryLabel.Text = "Buzz " + buzzName;

		string coName = ((C13Tally<string>)range).Secondary.Substring(0, Math.Min(((C13Tally<string>)range).Secondary.Length, 99));

		secondaryLabel.Text = "Company " + coName;

		lowerRangeLabel.Text = string.Format("Buzz {0} ({1})", range.Counts.Value, range.Counts.Key);

		upperRangeLabel.Text = string.Format("Company {0} ({1})", range.Secondary.Value, range.Secondary.Key);

		// This right-aligns the label 7 pixels from the container's edge, using its auto-sized
		// width.
		upperRangeLabel.Left = containerPanel.Width - upperRangeLabel.Width - 7;

		ratioLabel.Text = "Buzz Score: " + range.Ratio.ToString("0.00");

		reservedLabel.Text = "Company Score: " + range.Reserved.ToString("0.00");

		// This gives the score's fraction between the bounds, for example 2, 12 and 7 give 0.5.
		// Equal bounds give NaN or infinity, and 0.1 is used instead.
		double num = (range.Reserved - range.Counts.Value) / ((range.Secondary.Value - range.Counts.Value) * 1.0);

		if (double.IsNaN(num) || double.IsInfinity(num))

		{

			num = 0.1;

		}

		reservedMarker.Left = scaleBar.Left + Convert.ToInt32(num * scaleBar.Width);

		// Above 0.1 the bar offset is removed again. For example, with Left 42, width 517 and
		// fraction 0.5, the marker goes from 301 to 259.
		if (num > 0.1)

		{

			reservedMarker.Left -= scaleBar.Left;

		}

		// The label flips to the marker's left when it would run past the right edge.
		if (reservedMarker.Left > containerPanel.Width - reservedLabel.Width)

		{

			reservedLabel.Left = reservedMarker.Left - reservedLabel.Width;

		}

		else

		{

			reservedLabel.Left = reservedMarker.Right;

		}

		// This is the same placement as above, applied to Ratio.
		double num2 = (range.Ratio - range.Counts.Value) / ((range.Secondary.Value - range.Counts.Value) * 1.0);

		if (double.IsNaN(num2) || double.IsInfinity(num2))

		{

			num2 = 0.1;

		}

		ratioMarker.Left = scaleBar.Left + Convert.ToInt32(num2 * scaleBar.Width);

		if (num2 > 0.1)

		{

			ratioMarker.Left -= scaleBar.Left;

		}

		if (ratioMarker.Left > containerPanel.Width - ratioLabel.Width)

		{

			ratioLabel.Left = ratioMarker.Left - ratioLabel.Width;

		}

		else

		{

			ratioLabel.Left = ratioMarker.Right;

		}

	}


	protected override void Dispose(bool disposing)

	{

		if (disposing && components != null)

		{

			components.Dispose();

		}

		base.Dispose(disposing);

	}


	private void InitializeComponent()

	{

		containerPanel = new Panel();

		upperRangeLabel = new Label();

		lowerRangeLabel = new Label();

		reservedMarker = new Panel();

		ratioMarker = new Panel();

		scaleBar = new Panel();

		primaryLabel = new Label();

		secondaryLabel = new Label();

		reservedLabel = new Label();

		ratioLabel = new Label();

		containerPanel.SuspendLayout();

		SuspendLayout();

		containerPanel.BackColor = SystemColors.Control;

		containerPanel.BorderStyle = BorderStyle.FixedSingle;

		containerPanel.Controls.Add(upperRangeLabel);

		containerPanel.Controls.Add(lowerRangeLabel);

		containerPanel.Controls.Add(reservedMarker);

		containerPanel.Controls.Add(ratioMarker);

		containerPanel.Controls.Add(scaleBar);

		containerPanel.Controls.Add(primaryLabel);

		containerPanel.Controls.Add(secondaryLabel);

		containerPanel.Controls.Add(reservedLabel);

		containerPanel.Controls.Add(ratioLabel);

		containerPanel.Dock = DockStyle.Fill;

		containerPanel.Location = new Point(0, 0);

		containerPanel.Name = "bgm";

		containerPanel.Size = new Size(439, 282);

		containerPanel.TabIndex = 0;

		upperRangeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;

		upperRangeLabel.AutoSize = true;

		upperRangeLabel.Location = new Point(474, 42);

		upperRangeLabel.Name = "label37";

		upperRangeLabel.Size = new Size(103, 28);

		upperRangeLabel.TabIndex = 37;

		upperRangeLabel.Text = "Company (c) (OKy)";

		lowerRangeLabel.AutoSize = true;

		lowerRangeLabel.Location = new Point(8, 42);

		lowerRangeLabel.Name = "label34";

		lowerRangeLabel.Size = new Size(374, 28);

		lowerRangeLabel.TabIndex = 340;

		lowerRangeLabel.Text = "Buzz (b) (Oky)";

		reservedMarker.BackColor = Color.Green;

		reservedMarker.Location = new Point(434, 258);

		reservedMarker.Name = "pnlCoScore";

		reservedMarker.Size = new Size(4, 24);

		reservedMarker.TabIndex = 501;

		ratioMarker.BackColor = Color.FromArgb(0, 124, 125);

		ratioMarker.ForeColor = SystemColors.ControlText;

		ratioMarker.Location = new Point(434, 262);

		ratioMarker.Name = "pnlBuzSco";

		ratioMarker.Size = new Size(4, 24);

		ratioMarker.TabIndex = 115;

		scaleBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

		scaleBar.BackColor = SystemColors.Control;

		scaleBar.BorderStyle = BorderStyle.FixedSingle;

		scaleBar.Location = new Point(42, 192);

		scaleBar.Name = "panel2";

		scaleBar.Size = new Size(517, 7);

		scaleBar.TabIndex = 1;

		primaryLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

		primaryLabel.AutoEllipsis = true;

		primaryLabel.Location = new Point(8, 95);

		primaryLabel.Name = "label1";

		primaryLabel.Size = new Size(518, 28);

		primaryLabel.TabIndex = 4;

		primaryLabel.Text = "label1";

		secondaryLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

		secondaryLabel.AutoEllipsis = true;

		secondaryLabel.Location = new Point(8, 106);

		secondaryLabel.Name = "label2";

		secondaryLabel.Size = new Size(518, 28);

		secondaryLabel.TabIndex = 7;

		secondaryLabel.Text = "label2";

		reservedLabel.AutoSize = true;

		reservedLabel.BackColor = SystemColors.Control;

		reservedLabel.ForeColor = Color.Green;

		reservedLabel.Location = new Point(8, 236);

		reservedLabel.Name = "lblCoScore";

		reservedLabel.Size = new Size(90, 28);

		reservedLabel.TabIndex = 41;

		reservedLabel.Text = "Co score";

		ratioLabel.AutoSize = true;

		ratioLabel.ForeColor = Color.FromArgb(0, 124, 125);

		ratioLabel.Location = new Point(8, 262);

		ratioLabel.Name = "lblBuzSco";

		ratioLabel.Size = new Size(67, 28);

		ratioLabel.TabIndex = 30;

		ratioLabel.Text = "label3";

		AutoScaleDimensions = new SizeF(7f, 18f);

		AutoScaleMode = AutoScaleMode.Font;

		Controls.Add(containerPanel);

		Name = "TwitterPopDownView";

		Size = new Size(439, 282);

		containerPanel.ResumeLayout(false);

		containerPanel.PerformLayout();

		ResumeLayout(false);

	}

}
