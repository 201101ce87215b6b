/*
 * Shows a report's figures as labels above a horizontal scale, with two thin coloured markers
 * placed along it. The constructor builds the control tree once; ApplyStats then fills the label
 * texts from a report and moves each marker and its value label. Label prefixes and format strings
 * come from StringLookup.fg.
 */
using PostSharp.Patterns.Diagnostics;
using SSMSToolsPackFeatures.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public class StatsBarPanel : UserControl
{
    [Log(AttributeExclude=true)]
    private IContainer components = null;

    [Log(AttributeExclude=true)]
    private Panel containerPanel;

    [Log(AttributeExclude=true)]
    private Panel reservedMarker;

    [Log(AttributeExclude=true)]
    private Panel offsetMarker;

    [Log(AttributeExclude=true)]
    private Panel scalePanel;

    [Log(AttributeExclude=true)]
    private Label primaryLabel;

    [Log(AttributeExclude=true)]
    private Label secondaryLabel;

    [Log(AttributeExclude=true)]
    private Label reservedLabel;

    [Log(AttributeExclude=true)]
    private Label offsetLabel;

    [Log(AttributeExclude=true)]
    private Label upperLabel;

    [Log(AttributeExclude=true)]
    private Label lowerLabel;

    public StatsBarPanel()
    {
        this.InitializeComponent();
        // Fills the host so the scale and right-anchored labels stretch with it.
        this.Dock = DockStyle.Fill;
    }

    public void ApplyStats(Report report)
    {
        string str = null;
        string str1 = null;
        double d1 = new double();
        Tally<string> tally = report;
        this.scalePanel.BackColor = Color.FromArgb(238, 238, 238);
        // Cuts text to at most 194 characters, and AutoEllipsis trims whatever still overflows the
        // label.
        str = tally.Primary.Substring(0, Math.Min(tally.Primary.Length, 194));
        str1 = tally.Secondary.Substring(0, Math.Min(tally.Secondary.Length, 194));
        this.primaryLabel.Text = string.Concat(StringLookup.fg(45353), str);
        this.secondaryLabel.Text = string.Concat(StringLookup.fg(45347), str1);
        Label label = this.reservedLabel;
        string str2 = StringLookup.fg(45359);
        double num = report.Reserved;
        label.Text = string.Concat(str2, num.ToString(StringLookup.fg(45333)));
        num = report.Offset;
        this.offsetLabel.Text = string.Concat(StringLookup.fg(45420), num.ToString(StringLookup.fg(45333)));
        this.lowerLabel.Text = string.Format(StringLookup.fg(45426), report.Counts.Value, report.Counts.Key);
        this.upperLabel.Text = string.Format(StringLookup.fg(45336), report.Secondary.Value, report.Secondary.Key);
        // Keeps this label 19 pixels in from the container's right edge, using the width it takes
        // after its Text is set.
        this.upperLabel.Left = this.containerPanel.Width - this.upperLabel.Width - 19;
        // Takes the low bound from Counts and the high bound from Secondary. For low 0, high 100
        // and Reserved 40, this gives 40 / 80 = 0.5, which puts the marker 226 pixels into a
        // 451-pixel scale.
        d1 = ((double)report.Reserved - report.Counts.Value) / ((double)(report.Secondary.Value - report.Counts.Value) * 0.8);
        // Equal bounds make this divide by zero, so the marker falls back to 0.3 of the width.
        if (double.IsNaN(d1) || double.IsInfinity(d1))
        {
            d1 = 0.3;
        }
        this.reservedMarker.Left = this.scalePanel.Left + Convert.ToInt32((double)(d1 * (double)this.scalePanel.Width));
        // Past 0.7 the marker moves left by the scale's own offset.
        if (d1 > 0.7)
        {
            this.reservedMarker.Left = this.reservedMarker.Left - this.scalePanel.Left;
        }
        // Puts the label to the right of the marker if it fits in the container, otherwise to its
        // left.
        if (this.reservedMarker.Left <= this.containerPanel.Width - this.reservedLabel.Width)
        {
            this.reservedLabel.Left = this.reservedMarker.Right;
        }
        else
        {
            this.reservedLabel.Left = this.reservedMarker.Left - this.reservedLabel.Width;
        }
        // Uses the same placement as the reserved marker, for the offset value.
        double d2 = ((double)report.Offset - report.Counts.Value) / ((double)(report.Secondary.Value - report.Counts.Value) * 0.8);
        if (double.IsNaN(d2) || double.IsInfinity(d2))
        {
            d2 = 0.3;
        }
        this.offsetMarker.Left = this.scalePanel.Left + Convert.ToInt32((double)(d2 * (double)this.scalePanel.Width));
        if (d2 > 0.7)
        {
            this.offsetMarker.Left = this.offsetMarker.Left - this.scalePanel.Left;
        }
        if (this.offsetMarker.Left <= this.containerPanel.Width - this.offsetLabel.Width)
        {
            this.offsetLabel.Left = this.offsetMarker.Right;
            return;
        }
        this.offsetLabel.Left = this.offsetMarker.Left - this.offsetLabel.Width;
    }

    [Log(AttributeExclude=true)]
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Adds the children while layout is suspended and lays them out once at the end; ApplyStats
    /// later moves the markers and their labels.
    /// </summary>
    private void InitializeComponent()
    {
        this.containerPanel = new Panel();
        this.upperLabel = new Label();
        this.lowerLabel = new Label();
        this.reservedMarker = new Panel();
        this.offsetMarker = new Panel();
        this.scalePanel = new Panel();
        this.primaryLabel = new Label();
        this.secondaryLabel = new Label();
        this.reservedLabel = new Label();
        this.offsetLabel = new Label();
        this.containerPanel.SuspendLayout();
        base.SuspendLayout();
        this.containerPanel.BackColor = SystemColors.Control;
        this.containerPanel.BorderStyle = BorderStyle.FixedSingle;
        this.containerPanel.Controls.Add(this.upperLabel);
        this.containerPanel.Controls.Add(this.lowerLabel);
        this.containerPanel.Controls.Add(this.reservedMarker);
        this.containerPanel.Controls.Add(this.offsetMarker);
        this.containerPanel.Controls.Add(this.scalePanel);
        this.containerPanel.Controls.Add(this.primaryLabel);
        this.containerPanel.Controls.Add(this.secondaryLabel);
        this.containerPanel.Controls.Add(this.reservedLabel);
        this.containerPanel.Controls.Add(this.offsetLabel);
        this.containerPanel.Dock = DockStyle.Fill;
        this.containerPanel.Location = new Point(0, 0);
        this.containerPanel.Name = StringLookup.fg(45399);
        this.containerPanel.Size = new Size(398, 261);
        this.containerPanel.TabIndex = 426;
        this.upperLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.upperLabel.AutoSize = true;
        this.upperLabel.Location = new Point(406, 34);
        this.upperLabel.Name = StringLookup.fg(45406);
        this.upperLabel.Size = new Size(88, 21);
        this.upperLabel.TabIndex = 29;
        this.upperLabel.Text = StringLookup.fg(45488);
        this.lowerLabel.AutoSize = true;
        this.lowerLabel.Location = new Point(18, 34);
        this.lowerLabel.Name = StringLookup.fg(45478);
        this.lowerLabel.Size = new Size(353, 21);
        this.lowerLabel.TabIndex = 314;
        this.lowerLabel.Text = StringLookup.fg(45464);
        this.reservedMarker.BackColor = Color.Green;
        this.reservedMarker.Location = new Point(445, 238);
        this.reservedMarker.Name = StringLookup.fg(45454);
        this.reservedMarker.Size = new Size(4, 20);
        this.reservedMarker.TabIndex = 440;
        this.offsetMarker.BackColor = Color.FromArgb(0, 102, 103);
        this.offsetMarker.ForeColor = SystemColors.ControlText;
        this.offsetMarker.Location = new Point(445, 243);
        this.offsetMarker.Name = StringLookup.fg(45537);
        this.offsetMarker.Size = new Size(4, 20);
        this.offsetMarker.TabIndex = 438;
        this.scalePanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.scalePanel.BackColor = SystemColors.Control;
        this.scalePanel.BorderStyle = BorderStyle.FixedSingle;
        this.scalePanel.Location = new Point(34, 168);
        this.scalePanel.Name = StringLookup.fg(45521);
        this.scalePanel.Size = new Size(451, 19);
        this.scalePanel.TabIndex = 1;
        this.primaryLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.primaryLabel.AutoEllipsis = true;
        this.primaryLabel.Location = new Point(18, 80);
        this.primaryLabel.Name = StringLookup.fg(45532);
        this.primaryLabel.Size = new Size(452, 21);
        this.primaryLabel.TabIndex = 4;
        this.primaryLabel.Text = StringLookup.fg(45509);
        this.secondaryLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.secondaryLabel.AutoEllipsis = true;
        this.secondaryLabel.Location = new Point(18, 89);
        this.secondaryLabel.Name = StringLookup.fg(45514);
        this.secondaryLabel.Size = new Size(452, 21);
        this.secondaryLabel.TabIndex = 19;
        this.secondaryLabel.Text = StringLookup.fg(45619);
        this.reservedLabel.AutoSize = true;
        this.reservedLabel.BackColor = SystemColors.Control;
        this.reservedLabel.ForeColor = Color.Green;
        this.reservedLabel.Location = new Point(18, 212);
        this.reservedLabel.Name = StringLookup.fg(45624);
        this.reservedLabel.Size = new Size(79, 21);
        this.reservedLabel.TabIndex = 33;
        this.reservedLabel.Text = StringLookup.fg(45605);
        this.offsetLabel.AutoSize = true;
        this.offsetLabel.ForeColor = Color.FromArgb(0, 102, 103);
        this.offsetLabel.Location = new Point(18, 243);
        this.offsetLabel.Name = StringLookup.fg(45591);
        this.offsetLabel.Size = new Size(70, 21);
        this.offsetLabel.TabIndex = 23;
        this.offsetLabel.Text = StringLookup.fg(45569);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.containerPanel);
        base.Name = StringLookup.fg(45680);
        base.Size = new Size(398, 261);
        this.containerPanel.ResumeLayout(false);
        this.containerPanel.PerformLayout();
        base.ResumeLayout(false);
    }
}
