/*
 * A user control that shows one snapshot as two horizontal bars, each with two movable markers and
 * value labels. The constructor builds the controls through InitializeComponent, and UpdateDisplay
 * must run only after that. UpdateDisplay first sets the bar colour and the label texts. It then
 * turns each of four snapshot values into a fraction of a range: Width and Height use the range
 * from QuaternaryRange.Value to TertiaryRange.Value on pnlColor, while Depth and Opacity use
 * SecondaryRange.Value to PrimaryRange.Value on pnlColor2. Each marker is then placed on its bar,
 * with its label beside it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class ProgressSummaryView : UserControl
{
    private System.ComponentModel.IContainer components;
    private Panel PnlBase;
    /// <summary>
    /// Bar whose Left and Width set where the Width and Height markers go.
    /// </summary>
    private Panel pnlColor;
    private Label lblTop;
    private Label lblBottom;
    private Label lblScaleMin;
    private Label lblScale2Min;
    private Label lblScale2Max;
    private Label lblScaleMax;
    private Label lblDepth;
    private Label lblWidth;
    private Panel pnlColor2;
    /// <summary>
    /// Marker panels are repositioned horizontally on every UpdateDisplay call.
    /// </summary>
    private Panel pnlWidthMarker;
    private Panel pnlDepthMarker;
    private Panel pnlHeightMarker;
    private Label lblHeight;
    private Panel pnlOpacityMarker;
    private Label lblOpacity;
    private Label lblLegend;

    public ProgressSummaryView()
    {
        InitializeComponent();

        // Uses the same ConstantLookup docking value as PnlBase.
        Dock = (DockStyle)ConstantLookup.GetInt(22);
    }

    public void UpdateDisplay(RangeSnapshot snapshot)
    {
        // pnlColor is coloured first because the legend and the second bar copy its colour, so all
        // three match.
        pnlColor.BackColor = Color.FromArgb(ConstantLookup.GetInt(495));

        lblLegend.ForeColor = pnlColor.BackColor;

        pnlColor2.BackColor = pnlColor.BackColor;

        lblTop.Text = string.Concat(StringTable.fi(62317), snapshot.Item, StringTable.fi(62314));
        lblBottom.Text = string.Concat(StringTable.fi(62324), snapshot.Tag, StringTable.fi(62314));

        lblScaleMin.Text = string.Format(StringTable.fi(62333), snapshot.QuaternaryRange.Value, snapshot.QuaternaryRange.Key);
        lblScaleMax.Text = string.Format(StringTable.fi(62226), snapshot.TertiaryRange.Value, snapshot.TertiaryRange.Key);

        lblWidth.Text = StringTable.fi(62259) + snapshot.Width.ToString(StringTable.fi(60621));
        lblHeight.Text = StringTable.fi(60616) + snapshot.Height.ToString(StringTable.fi(60621));
        // Right-aligns the label against PnlBase using the label's width after its new text is
        // set, minus a margin from ConstantLookup.
        lblScaleMax.Left = PnlBase.Width - lblScaleMax.Width - ConstantLookup.GetInt(7);

        long low = snapshot.QuaternaryRange.Value;
        long high = snapshot.TertiaryRange.Value;

        // When high equals low the denominator is zero, so this yields NaN (for Width equal to
        // low) or infinity, which the next check replaces with a fallback.
        var perc = (snapshot.Width - low) / ((high - low) * ConstantLookup.GetDouble(7));

        if (Double.IsNaN(perc) || Double.IsInfinity(perc))
            perc = ConstantLookup.GetDouble(2);

        // Offsets the marker from the bar's left edge by the fraction of the bar's width.
        pnlWidthMarker.Left = this.pnlColor.Left + Convert.ToInt32(perc * this.pnlColor.Width);
        // Past a threshold, the bar's left offset is removed again.
        if (perc > ConstantLookup.GetDouble(14))
            pnlWidthMarker.Left -= this.pnlColor.Left;

        // Near the right edge the label flips to the marker's left side, so it stays inside
        // PnlBase.
        if (pnlWidthMarker.Left > PnlBase.Width - lblWidth.Width)
            lblWidth.Left = pnlWidthMarker.Left - lblWidth.Width;
        else
            lblWidth.Left = pnlWidthMarker.Right;

        // Height is scaled against the same low and high as Width.
        var perc2 = (snapshot.Height - low) / ((high - low) * ConstantLookup.GetDouble(7));

        if (Double.IsNaN(perc2) || Double.IsInfinity(perc2))
            perc2 = ConstantLookup.GetDouble(2);

        pnlHeightMarker.Left = this.pnlColor.Left + Convert.ToInt32(perc2 * this.pnlColor.Width);
        if (perc2 > ConstantLookup.GetDouble(14))
            pnlHeightMarker.Left -= this.pnlColor.Left;

        if (pnlHeightMarker.Left > PnlBase.Width - lblHeight.Width)
            lblHeight.Left = pnlHeightMarker.Left - lblHeight.Width;
        else
            lblHeight.Left = pnlHeightMarker.Right;

        lblScale2Min.Text = string.Format(StringTable.fi(60647), snapshot.SecondaryRange.Value, snapshot.SecondaryRange.Key);
        lblScale2Max.Text = string.Format(StringTable.fi(60670), snapshot.PrimaryRange.Value, snapshot.PrimaryRange.Key);

        lblDepth.Text = StringTable.fi(60561) + snapshot.Depth.ToString(StringTable.fi(60621));
        lblOpacity.Text = StringTable.fi(60581) + snapshot.Opacity.ToString(StringTable.fi(60621));
        lblScale2Max.Left = PnlBase.Width - lblScale2Max.Width - ConstantLookup.GetInt(7);

        long low2 = snapshot.SecondaryRange.Value;
        long high2 = snapshot.PrimaryRange.Value;

        // Depth and Opacity share the second range and are placed on pnlColor2.
        var perc3 = (snapshot.Depth - low2) / ((high2 - low2) * ConstantLookup.GetDouble(7));

        if (Double.IsNaN(perc3) || Double.IsInfinity(perc3))
            perc3 = ConstantLookup.GetDouble(2);

        pnlDepthMarker.Left = this.pnlColor2.Left + Convert.ToInt32(perc3 * this.pnlColor2.Width);
        if (perc3 > ConstantLookup.GetDouble(14))
            pnlDepthMarker.Left -= this.pnlColor2.Left;

        if (pnlDepthMarker.Left > PnlBase.Width - lblDepth.Width)
            lblDepth.Left = pnlDepthMarker.Left - lblDepth.Width;
        else
            lblDepth.Left = pnlDepthMarker.Right;

        var perc4 = (snapshot.Opacity - low2) / ((high2 - low2) * ConstantLookup.GetDouble(7));

        if (Double.IsNaN(perc4) || Double.IsInfinity(perc4))
            perc4 = ConstantLookup.GetDouble(2);

        pnlOpacityMarker.Left = this.pnlColor2.Left + Convert.ToInt32(perc4 * this.pnlColor2.Width);
        if (perc4 > ConstantLookup.GetDouble(14))
            pnlOpacityMarker.Left -= this.pnlColor2.Left;

        if (pnlOpacityMarker.Left > PnlBase.Width - lblOpacity.Width)
            lblOpacity.Left = pnlOpacityMarker.Left - lblOpacity.Width;
        else
            lblOpacity.Left = pnlOpacityMarker.Right;
    }


    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // components is released only on an explicit dispose and only when it is not null.
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.PnlBase = new System.Windows.Forms.Panel();
        this.lblLegend = new System.Windows.Forms.Label();
        this.pnlOpacityMarker = new System.Windows.Forms.Panel();
        this.lblOpacity = new System.Windows.Forms.Label();
        this.pnlHeightMarker = new System.Windows.Forms.Panel();
        this.lblHeight = new System.Windows.Forms.Label();
        this.pnlDepthMarker = new System.Windows.Forms.Panel();
        this.pnlWidthMarker = new System.Windows.Forms.Panel();
        this.pnlColor2 = new System.Windows.Forms.Panel();
        this.lblDepth = new System.Windows.Forms.Label();
        this.lblWidth = new System.Windows.Forms.Label();
        this.lblScaleMax = new System.Windows.Forms.Label();
        this.lblScaleMin = new System.Windows.Forms.Label();
        this.lblScale2Min = new System.Windows.Forms.Label();
        this.lblScale2Max = new System.Windows.Forms.Label();
        this.pnlColor = new System.Windows.Forms.Panel();
        this.lblTop = new System.Windows.Forms.Label();
        this.lblBottom = new System.Windows.Forms.Label();
        this.PnlBase.SuspendLayout();
        this.SuspendLayout();
        // 
        // PnlBase
        // 
        this.PnlBase.BackColor = System.Drawing.SystemColors.Control;
        this.PnlBase.BorderStyle = (System.Windows.Forms.BorderStyle)ConstantLookup.GetInt(1);
        this.PnlBase.Controls.Add(this.lblLegend);
        this.PnlBase.Controls.Add(this.pnlOpacityMarker);
        this.PnlBase.Controls.Add(this.lblOpacity);
        this.PnlBase.Controls.Add(this.pnlHeightMarker);
        this.PnlBase.Controls.Add(this.lblHeight);
        this.PnlBase.Controls.Add(this.pnlDepthMarker);
        this.PnlBase.Controls.Add(this.pnlWidthMarker);
        this.PnlBase.Controls.Add(this.pnlColor2);
        this.PnlBase.Controls.Add(this.lblDepth);
        this.PnlBase.Controls.Add(this.lblWidth);
        this.PnlBase.Controls.Add(this.lblScaleMax);
        this.PnlBase.Controls.Add(this.lblScaleMin);
        this.PnlBase.Controls.Add(this.lblScale2Min);
        this.PnlBase.Controls.Add(this.lblScale2Max);
        this.PnlBase.Controls.Add(this.pnlColor);
        this.PnlBase.Controls.Add(this.lblTop);
        this.PnlBase.Controls.Add(this.lblBottom);
        this.PnlBase.Dock = (System.Windows.Forms.DockStyle)ConstantLookup.GetInt(22);
        this.PnlBase.Location = new System.Drawing.Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        this.PnlBase.Name = StringTable.fi(60586);
        this.PnlBase.Size = new System.Drawing.Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(331));
        this.PnlBase.TabIndex = ConstantLookup.GetInt(491);
        // 
        // lblLegend
        // 
        this.lblLegend.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(1);
        this.lblLegend.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.lblLegend.ForeColor = System.Drawing.Color.Red;
        this.lblLegend.Location = new System.Drawing.Point(ConstantLookup.GetInt(391), ConstantLookup.GetInt(106));
        this.lblLegend.Name = StringTable.fi(60605);
        this.lblLegend.Size = new System.Drawing.Size(ConstantLookup.GetInt(270), ConstantLookup.GetInt(28));
        this.lblLegend.TabIndex = ConstantLookup.GetInt(523);
        this.lblLegend.Text = StringTable.fi(60480);
        // 
        // pnlOpacityMarker
        // 
        this.pnlOpacityMarker.BackColor = System.Drawing.Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        this.pnlOpacityMarker.ForeColor = System.Drawing.SystemColors.ControlText;
        this.pnlOpacityMarker.Location = new System.Drawing.Point(ConstantLookup.GetInt(403), ConstantLookup.GetInt(93));
        this.pnlOpacityMarker.Name = StringTable.fi(60506);
        this.pnlOpacityMarker.Size = new System.Drawing.Size(ConstantLookup.GetInt(4), ConstantLookup.GetInt(24));
        this.pnlOpacityMarker.TabIndex = ConstantLookup.GetInt(489);
        // 
        // lblOpacity
        // 
        this.lblOpacity.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.lblOpacity.ForeColor = System.Drawing.Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        this.lblOpacity.Location = new System.Drawing.Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(93));
        this.lblOpacity.Name = StringTable.fi(60529);
        this.lblOpacity.Size = new System.Drawing.Size(ConstantLookup.GetInt(76), ConstantLookup.GetInt(28));
        this.lblOpacity.TabIndex = ConstantLookup.GetInt(326);
        this.lblOpacity.Text = StringTable.fi(60429);
        // 
        // pnlHeightMarker
        // 
        this.pnlHeightMarker.BackColor = System.Drawing.Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        this.pnlHeightMarker.ForeColor = System.Drawing.SystemColors.ControlText;
        this.pnlHeightMarker.Location = new System.Drawing.Point(ConstantLookup.GetInt(403), ConstantLookup.GetInt(262));
        this.pnlHeightMarker.Name = StringTable.fi(60445);
        this.pnlHeightMarker.Size = new System.Drawing.Size(ConstantLookup.GetInt(4), ConstantLookup.GetInt(24));
        this.pnlHeightMarker.TabIndex = ConstantLookup.GetInt(275);
        // 
        // lblHeight
        // 
        this.lblHeight.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.lblHeight.ForeColor = System.Drawing.Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        this.lblHeight.Location = new System.Drawing.Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(262));
        this.lblHeight.Name = StringTable.fi(60456);
        this.lblHeight.Size = new System.Drawing.Size(ConstantLookup.GetInt(108), ConstantLookup.GetInt(28));
        this.lblHeight.TabIndex = ConstantLookup.GetInt(190);
        this.lblHeight.Text = StringTable.fi(60868);
        // 
        // pnlDepthMarker
        // 
        this.pnlDepthMarker.BackColor = System.Drawing.Color.Green;
        this.pnlDepthMarker.Location = new System.Drawing.Point(ConstantLookup.GetInt(403), ConstantLookup.GetInt(103));
        this.pnlDepthMarker.Name = StringTable.fi(60882);
        this.pnlDepthMarker.Size = new System.Drawing.Size(ConstantLookup.GetInt(4), ConstantLookup.GetInt(24));
        this.pnlDepthMarker.TabIndex = ConstantLookup.GetInt(238);
        // 
        // pnlWidthMarker
        // 
        this.pnlWidthMarker.BackColor = System.Drawing.Color.Green;
        this.pnlWidthMarker.Location = new System.Drawing.Point(ConstantLookup.GetInt(403), ConstantLookup.GetInt(258));
        this.pnlWidthMarker.Name = StringTable.fi(60904);
        this.pnlWidthMarker.Size = new System.Drawing.Size(ConstantLookup.GetInt(4), ConstantLookup.GetInt(24));
        this.pnlWidthMarker.TabIndex = ConstantLookup.GetInt(117);
        // 
        // pnlColor2
        // 
        this.pnlColor2.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(28);
        this.pnlColor2.BackColor = System.Drawing.SystemColors.Control;
        this.pnlColor2.BorderStyle = (System.Windows.Forms.BorderStyle)ConstantLookup.GetInt(1);
        this.pnlColor2.Location = new System.Drawing.Point(ConstantLookup.GetInt(42), ConstantLookup.GetInt(124));
        this.pnlColor2.Name = StringTable.fi(60806);
        this.pnlColor2.Size = new System.Drawing.Size(ConstantLookup.GetInt(517), ConstantLookup.GetInt(7));
        this.pnlColor2.TabIndex = ConstantLookup.GetInt(8);
        // 
        // lblDepth
        // 
        this.lblDepth.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.lblDepth.ForeColor = System.Drawing.Color.Green;
        this.lblDepth.Location = new System.Drawing.Point(ConstantLookup.GetInt(7), ConstantLookup.GetInt(524));
        this.lblDepth.Name = StringTable.fi(60821);
        this.lblDepth.Size = new System.Drawing.Size(ConstantLookup.GetInt(86), ConstantLookup.GetInt(28));
        this.lblDepth.TabIndex = ConstantLookup.GetInt(37);
        this.lblDepth.Text = StringTable.fi(60836);
        // 
        // lblWidth
        // 
        this.lblWidth.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.lblWidth.ForeColor = System.Drawing.Color.Green;
        this.lblWidth.Location = new System.Drawing.Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(236));
        this.lblWidth.Name = StringTable.fi(60855);
        this.lblWidth.Size = new System.Drawing.Size(ConstantLookup.GetInt(103), ConstantLookup.GetInt(28));
        this.lblWidth.TabIndex = ConstantLookup.GetInt(340);
        this.lblWidth.Text = StringTable.fi(60742);
        // 
        // lblScaleMax
        // 
        this.lblScaleMax.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(49);
        this.lblScaleMax.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.lblScaleMax.Location = new System.Drawing.Point(ConstantLookup.GetInt(525), ConstantLookup.GetInt(42));
        this.lblScaleMax.Name = StringTable.fi(60767);
        this.lblScaleMax.Size = new System.Drawing.Size(ConstantLookup.GetInt(451), ConstantLookup.GetInt(28));
        this.lblScaleMax.TabIndex = ConstantLookup.GetInt(376);
        this.lblScaleMax.Text = StringTable.fi(60782);
        // 
        // lblScaleMin
        // 
        this.lblScaleMin.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.lblScaleMin.Location = new System.Drawing.Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(42));
        this.lblScaleMin.Name = StringTable.fi(60675);
        this.lblScaleMin.Size = new System.Drawing.Size(ConstantLookup.GetInt(251), ConstantLookup.GetInt(28));
        this.lblScaleMin.TabIndex = ConstantLookup.GetInt(217);
        this.lblScaleMin.Text = StringTable.fi(60690);
        // 
        // lblScale2Min
        // 
        this.lblScale2Min.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.lblScale2Min.Location = new System.Drawing.Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(106));
        this.lblScale2Min.Name = StringTable.fi(60727);
        this.lblScale2Min.Size = new System.Drawing.Size(ConstantLookup.GetInt(475), ConstantLookup.GetInt(28));
        this.lblScale2Min.TabIndex = ConstantLookup.GetInt(375);
        this.lblScale2Min.Text = StringTable.fi(61126);
        // 
        // lblScale2Max
        // 
        this.lblScale2Max.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(49);
        this.lblScale2Max.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.lblScale2Max.Location = new System.Drawing.Point(ConstantLookup.GetInt(526), ConstantLookup.GetInt(106));
        this.lblScale2Max.Name = StringTable.fi(61148);
        this.lblScale2Max.Size = new System.Drawing.Size(ConstantLookup.GetInt(524), ConstantLookup.GetInt(28));
        this.lblScale2Max.TabIndex = ConstantLookup.GetInt(166);
        this.lblScale2Max.Text = StringTable.fi(61167);
        // 
        // pnlColor
        // 
        this.pnlColor.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(28);
        this.pnlColor.BackColor = System.Drawing.SystemColors.Control;
        this.pnlColor.BorderStyle = (System.Windows.Forms.BorderStyle)ConstantLookup.GetInt(1);
        this.pnlColor.Location = new System.Drawing.Point(ConstantLookup.GetInt(42), ConstantLookup.GetInt(192));
        this.pnlColor.Name = StringTable.fi(61061);
        this.pnlColor.Size = new System.Drawing.Size(ConstantLookup.GetInt(517), ConstantLookup.GetInt(7));
        this.pnlColor.TabIndex = ConstantLookup.GetInt(1);
        // 
        // lblTop
        // 
        this.lblTop.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(28);
        this.lblTop.AutoEllipsis = ConstantLookup.GetInt(1) != 0;
        this.lblTop.Location = new System.Drawing.Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(38));
        this.lblTop.Name = StringTable.fi(61064);
        this.lblTop.Size = new System.Drawing.Size(ConstantLookup.GetInt(518), ConstantLookup.GetInt(28));
        this.lblTop.TabIndex = ConstantLookup.GetInt(4);
        this.lblTop.Text = StringTable.fi(61073);
        // 
        // lblBottom
        // 
        this.lblBottom.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(28);
        this.lblBottom.AutoEllipsis = ConstantLookup.GetInt(1) != 0;
        this.lblBottom.Location = new System.Drawing.Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(281));
        this.lblBottom.Name = StringTable.fi(61086);
        this.lblBottom.Size = new System.Drawing.Size(ConstantLookup.GetInt(518), ConstantLookup.GetInt(28));
        this.lblBottom.TabIndex = ConstantLookup.GetInt(7);
        this.lblBottom.Text = StringTable.fi(61095);
        // 
        // ProgressSummaryView
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
        this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ConstantLookup.GetInt(1);
        this.Controls.Add(this.PnlBase);
        this.Name = StringTable.fi(61100);
        this.Size = new System.Drawing.Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(331));
        this.PnlBase.ResumeLayout(ConstantLookup.GetInt(0) != 0);
        this.PnlBase.PerformLayout();
        this.ResumeLayout(ConstantLookup.GetInt(0) != 0);
    }

    #endregion
}
