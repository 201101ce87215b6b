/*
 * A WinForms user control that shows two horizontal bars, each with two thin marker panels and
 * captions, filled from a RangeSettings snapshot. The constructor builds the control tree once
 * through InitializeComponent. ShowSnapshot then rewrites the label text and moves the markers and
 * captions. The primary bar uses LastRange and ThirdRange, the secondary bar uses SecondRange and
 * FirstRange, and all four markers use one ratio formula.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;
using PostSharp.Patterns.Diagnostics;

[Log]
public class RangeIndicator : UserControl
{
    private IContainer components;
    private Panel containerPanel;
    private Panel primaryBar;
    private System.Windows.Forms.Label primaryTitleLabel;
    private System.Windows.Forms.Label secondaryTitleLabel;
    private System.Windows.Forms.Label primaryUsageLabel;
    private System.Windows.Forms.Label secondaryUsageLabel;
    private System.Windows.Forms.Label secondaryCountLabel;
    private System.Windows.Forms.Label primaryCountLabel;
    private System.Windows.Forms.Label secondaryToleranceLabel;
    private System.Windows.Forms.Label primaryScaleLabel;
    private Panel secondaryBar;
    private Panel primaryScaleMarker;
    private Panel secondaryToleranceMarker;
    private Panel primaryOffsetMarker;
    private System.Windows.Forms.Label primaryOffsetLabel;
    private Panel secondaryThresholdMarker;
    private System.Windows.Forms.Label secondaryThresholdLabel;
    private System.Windows.Forms.Label hintLabel;

    public RangeIndicator()
    {
        InitializeComponent();
        // Filling the parent lets the container panel, also docked Fill, take the host's width,
        // which ShowSnapshot reads when it right-aligns labels.
        Dock = DockStyle.Fill;
    }

    /// <summary>
    /// Each marker is placed by ratio = (time - range start) / ((range end - range start) *
    /// 9.00/54), then Left = bar.Left + round(ratio * bar.Width). With the designer bar (Left 34,
    /// width 451), a ratio of 0.5 gives 34 + 226 = 260.
    /// </summary>
    public void ShowSnapshot(RangeSettings settings)
    {
        primaryBar.BackColor = Color.FromArgb(216,255,216);
        // The hint text takes the same light green that both bars are given.
        hintLabel.ForeColor = primaryBar.BackColor;
        secondaryBar.BackColor = primaryBar.BackColor;

        primaryTitleLabel.Text = "At " + settings.Primary + " completed";
        secondaryTitleLabel.Text = "Started " + settings.Secondary + " completed";
        primaryUsageLabel.Text = string.Format("SSIS Usage: {0} nodes, {1} connections", settings.LastRange.Value, settings.LastRange.Key);
        primaryScaleLabel.Text = "Measured at " + settings.Scale.ToString("h:mm tt");
        primaryCountLabel.Text = string.Format("Execution Count: {0} events, {1} operations", settings.ThirdRange.Value, settings.ThirdRange.Key);
        primaryOffsetLabel.Text = "Measured at " + settings.Offset.ToString("h:mm tt");
        // Right-aligns the count label with a 25-pixel margin from the container's right edge,
        // using the label's current width.
        primaryCountLabel.Left = containerPanel.Width - primaryCountLabel.Width - 25;
        double num = (settings.Scale - settings.LastRange.Value) / ((settings.ThirdRange.Value - settings.LastRange.Value)*(9.00 / 54));
        // A zero span makes the division infinite or NaN. The ratio 0.001 then puts the marker at
        // the bar's left end, since 0.001 * 451 rounds to 0.
        if (Double.IsInfinity(num) || Double.IsNaN(num)) num = 0.001;
        primaryScaleMarker.Left = primaryBar.Left + Convert.ToInt32(num*primaryBar.Width); 
        // Above 0.9, the marker is pulled back by the bar's Left offset, which is 34 pixels with
        // the designer layout.
        if (num > 0.9) primaryScaleMarker.Left -= primaryBar.Left;

        // A caption that would pass the container's right edge is placed to the marker's left and
        // ends where the marker starts. Otherwise it starts at the marker's right side.
        if (primaryScaleMarker.Left > containerPanel.Width - primaryScaleLabel.Width) {
            primaryScaleLabel.Left = primaryScaleMarker.Left - primaryScaleLabel.Width;
        } else {
            primaryScaleLabel.Left = primaryScaleMarker.Right;
        }
        double num2 = (settings.Offset - settings.LastRange.Value) / ((settings.ThirdRange.Value - settings.LastRange.Value)*(9.00 / 54));
        if (Double.IsInfinity(num2) || Double.IsNaN(num2)) num2 = 0.001;
        primaryOffsetMarker.Left = primaryBar.Left + Convert.ToInt32(num2 * primaryBar.Width);
        if (num2 > 0.9) primaryOffsetMarker.Left -= primaryBar.Left;
        if (primaryOffsetMarker.Left > containerPanel.Width - primaryOffsetLabel.Width) {
            primaryOffsetLabel.Left = primaryOffsetMarker.Left - primaryOffsetLabel.Width;
        } else {
            primaryOffsetLabel.Left = primaryOffsetMarker.Right;
        }
        // The secondary bar takes SecondRange as its start and FirstRange as its end.
        secondaryUsageLabel.Text = string.Format("SSIS Usage: {0} nodes, {1} connections", settings.SecondRange.Value, settings.SecondRange.Key);
        secondaryCountLabel.Text = string.Format("Execution Count: {0} events, {1} operations", settings.FirstRange.Value, settings.FirstRange.Key);
        secondaryToleranceLabel.Text = "Measured at " + settings.Tolerance.ToString("h:mm tt");
        secondaryThresholdLabel.Text = "Measured at " + settings.Threshold.ToString("h:mm tt");
        secondaryCountLabel.Left = (containerPanel.Width-secondaryCountLabel.Width-25);
        double num3 = (settings.Tolerance - settings.SecondRange.Value) / ((settings.FirstRange.Value - settings.SecondRange.Value) * (9.00 / 54));
        if (Double.IsInfinity(num3) || Double.IsNaN(num3)) num3 = 0.001;
        secondaryToleranceMarker.Left = secondaryBar.Left + Convert.ToInt32(num3 * secondaryBar.Width);
        if (num3 > 0.9) secondaryToleranceMarker.Left -= secondaryBar.Left;
        if (secondaryToleranceMarker.Left > containerPanel.Width - secondaryToleranceLabel.Width) {
            secondaryToleranceLabel.Left = secondaryToleranceMarker.Left - secondaryToleranceLabel.Width;
        } else {
            secondaryToleranceLabel.Left = secondaryToleranceMarker.Right;
        }

        double num4 = (settings.Threshold - settings.SecondRange.Value) / ((settings.FirstRange.Value - settings.SecondRange.Value) * (9.00 / 54));
        if (Double.IsInfinity(num4) || Double.IsNaN(num4)) num4 = 0.001;
        secondaryThresholdMarker.Left = secondaryBar.Left + Convert.ToInt32(num4 * secondaryBar.Width);
        if (num4 > 0.9) secondaryThresholdMarker.Left -= secondaryBar.Left;
        if (secondaryThresholdMarker.Left > containerPanel.Width - secondaryThresholdLabel.Width) {
            secondaryThresholdLabel.Left = secondaryThresholdMarker.Left - secondaryThresholdLabel.Width;
        } else {
            secondaryThresholdLabel.Left = secondaryThresholdMarker.Right;
        }
    }
  

    protected override void Dispose(bool disposing)
    {
        // The components container is released only when disposing is true, meaning on an explicit
        // Dispose.
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every child control, sets its position and colour, and adds the container to this
    /// control. SuspendLayout and ResumeLayout batch the layout work. The Left values set here for
    /// markers, captions and count labels are only starting points, because ShowSnapshot overwrites
    /// them.
    /// </summary>
    private void InitializeComponent()
    {
        containerPanel = new Panel();
        hintLabel = new System.Windows.Forms.Label();
        secondaryThresholdMarker = new Panel();
        secondaryThresholdLabel = new System.Windows.Forms.Label();
        primaryOffsetMarker = new Panel();
        primaryOffsetLabel = new System.Windows.Forms.Label();
        secondaryToleranceMarker = new Panel();
        primaryScaleMarker = new Panel();
        secondaryBar = new Panel();
        secondaryToleranceLabel = new System.Windows.Forms.Label();
        primaryScaleLabel = new System.Windows.Forms.Label();
        primaryCountLabel = new System.Windows.Forms.Label();
        primaryUsageLabel = new System.Windows.Forms.Label();
        secondaryUsageLabel = new System.Windows.Forms.Label();
        secondaryCountLabel = new System.Windows.Forms.Label();
        primaryBar = new Panel();
        primaryTitleLabel = new System.Windows.Forms.Label();
        secondaryTitleLabel = new System.Windows.Forms.Label();
        containerPanel.SuspendLayout();
        SuspendLayout();
        //
        //Panel1
        //
        containerPanel.BackColor = SystemColors.Control;
        containerPanel.BorderStyle = BorderStyle.FixedSingle;
        containerPanel.Controls.Add(hintLabel);
        containerPanel.Controls.Add(secondaryThresholdMarker);
        containerPanel.Controls.Add(secondaryThresholdLabel);
        containerPanel.Controls.Add(primaryOffsetMarker);
        containerPanel.Controls.Add(primaryOffsetLabel);
        containerPanel.Controls.Add(secondaryToleranceMarker);
        containerPanel.Controls.Add(primaryScaleMarker);
        containerPanel.Controls.Add(secondaryBar);
        containerPanel.Controls.Add(secondaryToleranceLabel);
        containerPanel.Controls.Add(primaryScaleLabel);
        containerPanel.Controls.Add(primaryCountLabel);
        containerPanel.Controls.Add(primaryUsageLabel);
        containerPanel.Controls.Add(secondaryUsageLabel);
        containerPanel.Controls.Add(secondaryCountLabel);
        containerPanel.Controls.Add(primaryBar);
        containerPanel.Controls.Add(primaryTitleLabel);
        containerPanel.Controls.Add(secondaryTitleLabel);
        containerPanel.Dock = DockStyle.Fill;
        containerPanel.Location = new Point(0, 0);
        containerPanel.Name = "Panel1";
        containerPanel.Size = new Size(398, 306);
        containerPanel.TabIndex = 426;
        //
        //Label11
        //
        hintLabel.Anchor = AnchorStyles.Right;
        hintLabel.AutoSize = true;
        hintLabel.ForeColor = Color.Red;
        hintLabel.Location = new Point(367, 89);
        hintLabel.Name = "Label11";
        hintLabel.Size = new Size(250, 21);
        hintLabel.TabIndex = 455;
        hintLabel.Text = "Clear cache to start counters...";
        //
        //Panel6_2
        //
        secondaryThresholdMarker.BackColor = Color.FromArgb(0, 102, 103);
        secondaryThresholdMarker.ForeColor = SystemColors.ControlText;
        secondaryThresholdMarker.Location = new Point(381, 164);
        secondaryThresholdMarker.Name = "Panel6";
        secondaryThresholdMarker.Size = new Size(4, 20);
        secondaryThresholdMarker.TabIndex = 423;
        //
        //Label10
        //
        secondaryThresholdLabel.AutoSize = true;
        secondaryThresholdLabel.ForeColor = Color.FromArgb(0, 102, 103);
        secondaryThresholdLabel.Location = new Point(18, 164);
        secondaryThresholdLabel.Name = "Label10";
        secondaryThresholdLabel.Size = new Size(69, 21);
        secondaryThresholdLabel.TabIndex = 300;
        secondaryThresholdLabel.Text = "Last Save";
        //
        //Panel6_1
        //
        primaryOffsetMarker.BackColor = Color.FromArgb(0, 102, 103);
        primaryOffsetMarker.ForeColor = SystemColors.ControlText;
        primaryOffsetMarker.Location = new Point(381, 243);
        primaryOffsetMarker.Name = "Panel6";
        primaryOffsetMarker.Size = new Size(4, 20);
        primaryOffsetMarker.TabIndex = 255;
        //
        //Label9
        //
        primaryOffsetLabel.AutoSize = true;
        primaryOffsetLabel.ForeColor = Color.FromArgb(0, 102, 103);
        primaryOffsetLabel.Location = new Point(18, 243);
        primaryOffsetLabel.Name = "Label9";
        primaryOffsetLabel.Size = new Size(91, 21);
        primaryOffsetLabel.TabIndex = 166;
        primaryOffsetLabel.Text = "Last Recalc";
        //
        //Panel5_2
        //
        secondaryToleranceMarker.BackColor = Color.Green;
        secondaryToleranceMarker.Location = new Point(381, 88);
        secondaryToleranceMarker.Name = "Panel5";
        secondaryToleranceMarker.Size = new Size(4, 20);
        secondaryToleranceMarker.TabIndex = 214;
        //
        //Panel5_1
        //
        primaryScaleMarker.BackColor = Color.Green;
        primaryScaleMarker.Location = new Point(381, 238);
        primaryScaleMarker.Name = "Panel5";
        primaryScaleMarker.Size = new Size(4, 20);
        primaryScaleMarker.TabIndex = 439;
        //
        //Panel4
        //
        secondaryBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        secondaryBar.BackColor = SystemColors.Control;
        secondaryBar.BorderStyle = BorderStyle.FixedSingle;
        secondaryBar.Location = new Point(34, 102);
        secondaryBar.Name = "Panel4";
        secondaryBar.Size = new Size(451, 19);
        secondaryBar.TabIndex = 18;
        //
        //Label7_1
        //
        secondaryToleranceLabel.AutoSize = true;
        secondaryToleranceLabel.ForeColor = Color.Green;
        secondaryToleranceLabel.Location = new Point(19, 456);
        secondaryToleranceLabel.Name = "Label7";
        secondaryToleranceLabel.Size = new Size(84, 21);
        secondaryToleranceLabel.TabIndex = 29;
        secondaryToleranceLabel.Text = "Last Recalc";
        //
        //Label7
        //
        primaryScaleLabel.AutoSize = true;
        primaryScaleLabel.ForeColor = Color.Green;
        primaryScaleLabel.Location = new Point(18, 212);
        primaryScaleLabel.Name = "Label7";
        primaryScaleLabel.Size = new Size(88, 21);
        primaryScaleLabel.TabIndex = 314;
        primaryScaleLabel.Text = "Last Refresh";
        //
        //Label5_1
        //
        primaryCountLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        primaryCountLabel.AutoSize = true;
        primaryCountLabel.Location = new Point(457, 34);
        primaryCountLabel.Name = "Label5";
        primaryCountLabel.Size = new Size(409, 21);
        primaryCountLabel.TabIndex = 341;
        primaryCountLabel.Text = "SSIS Usage: 2 nodes, 3 connections";
        //
        //Label3
        //
        primaryUsageLabel.AutoSize = true;
        primaryUsageLabel.Location = new Point(18, 34);
        primaryUsageLabel.Name = "Label3";
        primaryUsageLabel.Size = new Size(230, 21);
        primaryUsageLabel.TabIndex = 191;
        primaryUsageLabel.Text = "SSIS Usage: 2 nodes, 3 connections";
        //
        //Label4
        //
        secondaryUsageLabel.AutoSize = true;
        secondaryUsageLabel.Location = new Point(18, 89);
        secondaryUsageLabel.Name = "Label4";
        secondaryUsageLabel.Size = new Size(407, 21);
        secondaryUsageLabel.TabIndex = 354;
        secondaryUsageLabel.Text = "SSIS Usage: 2 nodes, 3 connections";
        //
        //Label4_1
        //
        secondaryCountLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        secondaryCountLabel.AutoSize = true;
        secondaryCountLabel.Location = new Point(458, 89);
        secondaryCountLabel.Name = "Label4";
        secondaryCountLabel.Size = new Size(456, 21);
        secondaryCountLabel.TabIndex = 142;
        secondaryCountLabel.Text = "SSIS Usage: 2 nodes, 3 connections";
        //
        //Panel1
        //
        primaryBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        primaryBar.BackColor = SystemColors.Control;
        primaryBar.BorderStyle = BorderStyle.FixedSingle;
        primaryBar.Location = new Point(34, 168);
        primaryBar.Name = "Panel1";
        primaryBar.Size = new Size(451, 19);
        primaryBar.TabIndex = 1;
        //
        //Label3_2
        //
        primaryTitleLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        primaryTitleLabel.AutoEllipsis = true;
        primaryTitleLabel.Location = new Point(18, 30);
        primaryTitleLabel.Name = "Label3";
        primaryTitleLabel.Size = new Size(452, 21);
        primaryTitleLabel.TabIndex = 4;
        primaryTitleLabel.Text = "Save completed at...";
        //
        //Label4_2
        //
        secondaryTitleLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        secondaryTitleLabel.AutoEllipsis = true;
        secondaryTitleLabel.Location = new Point(18, 260);
        secondaryTitleLabel.Name = "Label4";
        secondaryTitleLabel.Size = new Size(452, 21);
        secondaryTitleLabel.TabIndex = 19;
        secondaryTitleLabel.Text = "Recalc completed at...";
        //
        //ChangesView
        //
        AutoScaleDimensions = new SizeF(6.0f, 13.0f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(containerPanel);
        Name = "ChangesView";
        Size = new Size(398, 306);
        containerPanel.ResumeLayout(false);
        containerPanel.PerformLayout();
        ResumeLayout(false);
    }
}
