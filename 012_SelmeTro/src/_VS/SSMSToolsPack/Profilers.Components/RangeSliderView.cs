/// <summary>
/// Two WinForms user controls show numeric statistics as label text, and the first also places two
/// thin marker panels along a horizontal bar. Each control builds its child panels and labels in
/// InitializeComponent, and then the constructor docks it to the top and turns off automatic
/// scaling. Callers push new data through UpdateView or UpdateLabels. These rewrite the label text
/// and work out positions from the current panel widths, so the results depend on the control's
/// size at the time of the call.
/// </summary>
public class RangeSliderView : System.Windows.Forms.UserControl
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Panel pnlMain;

    private System.Windows.Forms.Panel pnlMax;

    private System.Windows.Forms.Panel pnlMin;

    private System.Windows.Forms.Panel pnlChart;

    private System.Windows.Forms.Label lblMin;

    private System.Windows.Forms.Label lblTitle;

    private System.Windows.Forms.Label lblMax;

    private System.Windows.Forms.Label lblMaxValue;

    private System.Windows.Forms.Label lblMinValue;

    private System.Windows.Forms.Label lblTotalValue;

    public RangeSliderView()
    {
        this.InitializeComponent();
        // This runs after InitializeComponent, so it overrides the Font auto-scale mode set there
        // and keeps the designed pixel sizes unscaled.
        this.Dock = System.Windows.Forms.DockStyle.Top;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    }

    public void UpdateView(MetricsReport data)
    {
        double num = 0.0;
        this.pnlChart.BackColor = System.Drawing.Color.FromArgb(64, 127, 128);
        // This is the fraction of the way Counts lies between the FrequencyTable<double> Primary
        // and Secondary bounds; for example, bounds 10 and 30 with Counts 25 give (25-10)/(30-10)
        // = 0.75.
        num = (data.Counts - ((FrequencyTable<double>)data).Primary) / (((FrequencyTable<double>)data).Secondary - ((FrequencyTable<double>)data).Primary);
        this.lblMinValue.Text = "Current: " + data.Counts.ToString("0.######");
        this.lblMaxValue.Text = "Max: " + ((FrequencyTable<double>)data).Secondary.ToString("0.######");
        this.lblMin.Text = "Min: " + ((FrequencyTable<double>)data).Primary.ToString("0.######");
        this.lblTotalValue.Text = "Total: " + data.Secondary.ToString("0.######");
        this.lblTitle.Text = "Primary: " + data.Primary.ToString("0.######");
        this.lblMax.Text = "Offset: " + data.Offset.ToString("0.######");
        this.lblMaxValue.Left = this.pnlMain.Width - this.lblMaxValue.Width - 4;
        // Equal bounds divide by zero and give NaN or infinity, so the fraction falls back to 0
        // and the marker goes to the bar's left edge.
        if (double.IsNaN(num) || double.IsInfinity(num))
        {
            num = 0.0;
        }
        // With a 522-px-wide bar at x=45 and a fraction of 0.75, Convert.ToInt32 rounds 391.5 to
        // 392, so Left becomes 437, then 392 after the shift below.
        this.pnlMax.Left = this.pnlChart.Left + System.Convert.ToInt32(num * pnlChart.Width);
        if (num > 0.15)
        {
            this.pnlMax.Left -= this.pnlChart.Left;
        }
        // When the marker is too close to the right edge for the label to fit after it, the label
        // is placed before the marker instead.
        if (this.pnlMax.Left > this.pnlMain.Width - this.lblMinValue.Width)
        {
            this.lblMinValue.Left = this.pnlMax.Left - this.lblMinValue.Width;
        }
        else
        {
            this.lblMinValue.Left = this.pnlMax.Right;
        }
        // The second marker uses the same mapping, with data.Secondary as the position.
        num = (data.Secondary - ((FrequencyTable<double>)data).Primary) / (((FrequencyTable<double>)data).Secondary - ((FrequencyTable<double>)data).Primary);
        if (double.IsNaN(num) || double.IsInfinity(num))
        {
            num = 0.0;
        }
        this.pnlMin.Left = this.pnlChart.Left + System.Convert.ToInt32(num * pnlChart.Width);
        if (num > 0.15)
        {
            this.pnlMin.Left -= this.pnlChart.Left;
        }
        if (this.pnlMin.Left > this.pnlMain.Width - this.lblTotalValue.Width)
        {
            this.lblTotalValue.Left = this.pnlMin.Left - this.lblTotalValue.Width;
        }
        else
        {
            this.lblTotalValue.Left = this.pnlMin.Right;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Only the components container is released here, and only on an explicit dispose, before
        // the base class finishes.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.pnlMain = new System.Windows.Forms.Panel();
        this.pnlMax = new System.Windows.Forms.Panel();
        this.pnlMin = new System.Windows.Forms.Panel();
        this.pnlChart = new System.Windows.Forms.Panel();
        this.lblMin = new System.Windows.Forms.Label();
        this.lblTitle = new System.Windows.Forms.Label();
        this.lblMax = new System.Windows.Forms.Label();
        this.lblMaxValue = new System.Windows.Forms.Label();
        this.lblMinValue = new System.Windows.Forms.Label();
        this.lblTotalValue = new System.Windows.Forms.Label();
        this.pnlMain.SuspendLayout();
        this.SuspendLayout();
        this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
        this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlMain.Controls.Add(this.pnlMax);
        this.pnlMain.Controls.Add(this.pnlMin);
        this.pnlMain.Controls.Add(this.pnlChart);
        this.pnlMain.Controls.Add(this.lblMin);
        this.pnlMain.Controls.Add(this.lblTitle);
        this.pnlMain.Controls.Add(this.lblMax);
        this.pnlMain.Controls.Add(this.lblMaxValue);
        this.pnlMain.Controls.Add(this.lblMinValue);
        this.pnlMain.Controls.Add(this.lblTotalValue);
        this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlMain.Location = new System.Drawing.Point(0, 0);
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Size = new System.Drawing.Size(449, 284);
        this.pnlMain.TabIndex = 1;
        this.pnlMax.BackColor = System.Drawing.Color.Green;
        this.pnlMax.Location = new System.Drawing.Point(372, 261);
        this.pnlMax.Name = "pnlMax";
        this.pnlMax.Size = new System.Drawing.Size(4, 27);
        this.pnlMax.TabIndex = 9;
        this.pnlMin.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
        this.pnlMin.ForeColor = System.Drawing.SystemColors.ControlText;
        this.pnlMin.Location = new System.Drawing.Point(372, 264);
        this.pnlMin.Name = "pnlMin";
        this.pnlMin.Size = new System.Drawing.Size(4, 27);
        this.pnlMin.TabIndex = 3;
        this.pnlChart.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.pnlChart.BackColor = System.Drawing.SystemColors.Control;
        this.pnlChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlChart.Location = new System.Drawing.Point(45, 199);
        this.pnlChart.Name = "pnlChart";
        this.pnlChart.Size = new System.Drawing.Size(522, 7);
        this.pnlChart.TabIndex = 1;
        this.lblMin.AutoSize = true;
        this.lblMin.ForeColor = System.Drawing.Color.Black;
        this.lblMin.Location = new System.Drawing.Point(8, 45);
        this.lblMin.Name = "lblMin";
        this.lblMin.Size = new System.Drawing.Size(107, 31);
        this.lblMin.TabIndex = 4;
        this.lblMin.Text = "Min";
        this.lblTitle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.lblTitle.AutoEllipsis = true;
        this.lblTitle.ForeColor = System.Drawing.Color.Black;
        this.lblTitle.Location = new System.Drawing.Point(8, 98);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Size = new System.Drawing.Size(523, 31);
        this.lblTitle.TabIndex = 169;
        this.lblTitle.Text = "Space Usage";
        this.lblMax.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.lblMax.AutoEllipsis = true;
        this.lblMax.ForeColor = System.Drawing.Color.Black;
        this.lblMax.Location = new System.Drawing.Point(8, 109);
        this.lblMax.Name = "lblMax";
        this.lblMax.Size = new System.Drawing.Size(523, 31);
        this.lblMax.TabIndex = 165;
        this.lblMax.Text = "Free %";
        this.lblMaxValue.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.lblMaxValue.ForeColor = System.Drawing.Color.Black;
        this.lblMaxValue.Location = new System.Drawing.Point(256, 45);
        this.lblMaxValue.Name = "lblMaxValue";
        this.lblMaxValue.Size = new System.Drawing.Size(500, 31);
        this.lblMaxValue.TabIndex = 7;
        this.lblMaxValue.Text = "Max:";
        this.lblMaxValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.lblMinValue.AutoSize = true;
        this.lblMinValue.BackColor = System.Drawing.SystemColors.Control;
        this.lblMinValue.ForeColor = System.Drawing.Color.Green;
        this.lblMinValue.Location = new System.Drawing.Point(8, 240);
        this.lblMinValue.Name = "lblMinValue";
        this.lblMinValue.Size = new System.Drawing.Size(243, 31);
        this.lblMinValue.TabIndex = 44;
        this.lblMinValue.Text = "Min (Current):";
        this.lblTotalValue.AutoSize = true;
        this.lblTotalValue.ForeColor = System.Drawing.Color.FromArgb(0, 127, 128);
        this.lblTotalValue.Location = new System.Drawing.Point(8, 264);
        this.lblTotalValue.Name = "lblTotalValue";
        this.lblTotalValue.Size = new System.Drawing.Size(294, 31);
        this.lblTotalValue.TabIndex = 33;
        this.lblTotalValue.Text = "Total: 0 MB";
        this.AutoScaleDimensions = new System.Drawing.SizeF(7, 15);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlMain);
        this.Name = "Chart";
        this.Size = new System.Drawing.Size(449, 284);
        this.pnlMain.ResumeLayout(false);
        this.pnlMain.PerformLayout();
        this.ResumeLayout(false);
    }
}

public class ValueReadoutView : System.Windows.Forms.UserControl
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.Panel pnlMain;

    private System.Windows.Forms.Panel pnlMax;

    private System.Windows.Forms.Label lblMin;

    private System.Windows.Forms.Label lblTitle;

    private System.Windows.Forms.Label lblCurValue;

    public ValueReadoutView()
    {
        this.InitializeComponent();
        this.Dock = System.Windows.Forms.DockStyle.Top;
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    }

    public void UpdateLabels(TextSummary data)
    {
        this.pnlMax.BackColor = System.Drawing.Color.FromArgb(64, 127, 128);
        this.lblMin.Text = "Min: " + ((FrequencyTable<object>)data).Primary.ToString();
        this.lblTitle.Text = "Max: " + data.Secondary.ToString();
        // This keeps the right-aligned label 4 px inside the panel's right edge after its text
        // changes.
        this.lblTitle.Left = this.pnlMain.Width - this.lblTitle.Width - 4;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.pnlMain = new System.Windows.Forms.Panel();
        this.lblCurValue = new System.Windows.Forms.Label();
        this.pnlMax = new System.Windows.Forms.Panel();
        this.lblMin = new System.Windows.Forms.Label();
        this.lblTitle = new System.Windows.Forms.Label();
        this.pnlMain.SuspendLayout();
        this.SuspendLayout();
        this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
        this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlMain.Controls.Add(this.lblCurValue);
        this.pnlMain.Controls.Add(this.pnlMax);
        this.pnlMain.Controls.Add(this.lblMin);
        this.pnlMain.Controls.Add(this.lblTitle);
        this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlMain.Location = new System.Drawing.Point(0, 0);
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Size = new System.Drawing.Size(449, 148);
        this.pnlMain.TabIndex = 1;
        this.lblCurValue.Anchor = System.Windows.Forms.AnchorStyles.Top;
        this.lblCurValue.AutoSize = true;
        this.lblCurValue.ForeColor = System.Drawing.Color.Black;
        this.lblCurValue.Location = new System.Drawing.Point(142, 133);
        this.lblCurValue.Name = "lblCurValue";
        this.lblCurValue.Size = new System.Drawing.Size(111, 31);
        this.lblCurValue.TabIndex = 3;
        this.lblCurValue.Text = "Current:";
        this.lblCurValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        this.pnlMax.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.pnlMax.BackColor = System.Drawing.SystemColors.Control;
        this.pnlMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pnlMax.Location = new System.Drawing.Point(45, 113);
        this.pnlMax.Name = "pnlMax";
        this.pnlMax.Size = new System.Drawing.Size(522, 7);
        this.pnlMax.TabIndex = 1;
        this.lblMin.AutoSize = true;
        this.lblMin.ForeColor = System.Drawing.Color.Black;
        this.lblMin.Location = new System.Drawing.Point(8, 45);
        this.lblMin.Name = "lblMin";
        this.lblMin.Size = new System.Drawing.Size(107, 31);
        this.lblMin.TabIndex = 4;
        this.lblMin.Text = "Min";
        this.lblTitle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
        this.lblTitle.ForeColor = System.Drawing.Color.Black;
        this.lblTitle.Location = new System.Drawing.Point(256, 45);
        this.lblTitle.Name = "lblTitle";
        this.lblTitle.Size = new System.Drawing.Size(500, 31);
        this.lblTitle.TabIndex = 7;
        this.lblTitle.Text = "Max:";
        this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7, 15);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.pnlMain);
        this.ForeColor = System.Drawing.Color.Black;
        this.Name = "ValueReadoutView";
        this.Size = new System.Drawing.Size(449, 148);
        this.pnlMain.ResumeLayout(false);
        this.pnlMain.PerformLayout();
        this.ResumeLayout(false);
    }
}
