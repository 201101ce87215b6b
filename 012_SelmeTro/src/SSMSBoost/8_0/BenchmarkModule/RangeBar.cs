/*
 * A Windows Forms control that draws a stats snapshot as a horizontal track carrying two marker
 * panels, with text labels around them. The constructor builds the child controls first.
 * UpdateView then fills the labels and places each marker by where its value falls between the
 * lower and upper bounds. Each marker's label is placed beside its marker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class RangeBar : UserControl
{
  private System.ComponentModel.IContainer components;
  private Panel outerPanel;
  private Label primaryLabel;
  private Label secondaryLabel;
  private Label offsetLabel;
  private Label scaleLabel;
  private Label maxLabel;
  private Label minLabel;
  private Panel offsetMarker;
  private Panel scaleMarker;
  private Panel rangeTrack;

  public RangeBar()
  {
    this.InitializeComponent();
    // Runs after InitializeComponent, so these values replace the AutoScaleMode it set.
    this.AutoScaleMode = (AutoScaleMode)EmbeddedDataReader.GetInt(0);
    this.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
  }

  public void UpdateView(StatsSnapshot a)
  {
    this.rangeTrack.BackColor = Color.FromArgb(EmbeddedDataReader.GetInt(506));

    // The snapshot must really be a FrequencyTable<string>, or this cast throws
    // InvalidCastException.
    FrequencyTable<string> table = (FrequencyTable<string>)a;
    // Math.Min keeps the cut within the string's length, so short strings pass through whole.
    string primary = table.Primary.Substring(EmbeddedDataReader.GetInt(0), Math.Min(table.Primary.Length, EmbeddedDataReader.GetInt(223)));
    string secondary = table.Secondary.Substring(EmbeddedDataReader.GetInt(0), Math.Min(table.Secondary.Length, EmbeddedDataReader.GetInt(223)));

    this.primaryLabel.Text = StringLookup.fh(56546) + primary;
    this.secondaryLabel.Text = StringLookup.fh(56514) + secondary;
    this.offsetLabel.Text = StringLookup.fh(56520) + a.Offset.ToString(StringLookup.fh(56605));
    this.scaleLabel.Text = StringLookup.fh(56596) + a.Scale.ToString(StringLookup.fh(56605));
    this.minLabel.Text = string.Format(StringLookup.fh(56552), a.Counts.Value, a.Counts.Key);
    this.maxLabel.Text = string.Format(StringLookup.fh(56634), a.Secondary.Value, a.Secondary.Key);
    // Keeps the max label's right edge a fixed margin in from the panel's right side, whatever the
    // current width.
    this.maxLabel.Left = this.outerPanel.Width - this.maxLabel.Width - EmbeddedDataReader.GetInt(7);

    // The ratio is Offset's position in the Counts.Value to Secondary.Value range. If the two
    // bounds are equal, the divisor is zero, giving NaN (0/0) or infinity.
    double offsetRatio = (a.Offset - a.Counts.Value) / ((a.Secondary.Value - a.Counts.Value) * EmbeddedDataReader.GetDouble(7));
    if (double.IsNaN(offsetRatio) || double.IsInfinity(offsetRatio))
      offsetRatio = EmbeddedDataReader.GetDouble(2);

    // Convert.ToInt32 rounds the pixel offset to the nearest integer, with ties going to even.
    this.offsetMarker.Left = this.rangeTrack.Left + Convert.ToInt32(offsetRatio * this.rangeTrack.Width);
    if (offsetRatio > EmbeddedDataReader.GetDouble(14))
      this.offsetMarker.Left -= this.rangeTrack.Left;
    // If the label has no room to the right of the marker, it goes on the marker's left side.
    if (this.offsetMarker.Left > this.outerPanel.Width - this.offsetLabel.Width)
      this.offsetLabel.Left = this.offsetMarker.Left - this.offsetLabel.Width;
    else
      this.offsetLabel.Left = this.offsetMarker.Right;

    // Same placement as the offset marker, applied to Scale.
    double scaleRatio = (a.Scale - a.Counts.Value) / ((a.Secondary.Value - a.Counts.Value) * EmbeddedDataReader.GetDouble(7));
    if (double.IsNaN(scaleRatio) || double.IsInfinity(scaleRatio))
      scaleRatio = EmbeddedDataReader.GetDouble(2);

    this.scaleMarker.Left = this.rangeTrack.Left + Convert.ToInt32(scaleRatio * this.rangeTrack.Width);
    if (scaleRatio > EmbeddedDataReader.GetDouble(14))
      this.scaleMarker.Left -= this.rangeTrack.Left;
    if (this.scaleMarker.Left > this.outerPanel.Width - this.scaleLabel.Width)
      this.scaleLabel.Left = this.scaleMarker.Left - this.scaleLabel.Width;
    else
      this.scaleLabel.Left = this.scaleMarker.Right;
  }

  protected override void Dispose(bool disposing)
  {
    // components is disposed only on an explicit Dispose, not during finalization.
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Layout is suspended while children are added and sized, then resumed once at the end.
  /// </summary>
  private void InitializeComponent()
  {
    this.outerPanel = new Panel();
    this.maxLabel = new Label();
    this.minLabel = new Label();
    this.offsetMarker = new Panel();
    this.scaleMarker = new Panel();
    this.rangeTrack = new Panel();
    this.primaryLabel = new Label();
    this.secondaryLabel = new Label();
    this.offsetLabel = new Label();
    this.scaleLabel = new Label();
    this.outerPanel.SuspendLayout();
    this.SuspendLayout();
    this.outerPanel.BackColor = SystemColors.Control;
    this.outerPanel.BorderStyle = (BorderStyle)EmbeddedDataReader.GetInt(1);
    this.outerPanel.Controls.Add(this.maxLabel);
    this.outerPanel.Controls.Add(this.minLabel);
    this.outerPanel.Controls.Add(this.offsetMarker);
    this.outerPanel.Controls.Add(this.scaleMarker);
    this.outerPanel.Controls.Add(this.rangeTrack);
    this.outerPanel.Controls.Add(this.primaryLabel);
    this.outerPanel.Controls.Add(this.secondaryLabel);
    this.outerPanel.Controls.Add(this.offsetLabel);
    this.outerPanel.Controls.Add(this.scaleLabel);
    this.outerPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
    this.outerPanel.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
    this.outerPanel.Name = StringLookup.fh(56526);
    this.outerPanel.Size = new Size(EmbeddedDataReader.GetInt(449), EmbeddedDataReader.GetInt(284));
    this.outerPanel.TabIndex = EmbeddedDataReader.GetInt(499);
    this.maxLabel.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(52);
    this.maxLabel.ForeColor = Color.Black;
    this.maxLabel.Location = new Point(EmbeddedDataReader.GetInt(256), EmbeddedDataReader.GetInt(45));
    this.maxLabel.Name = StringLookup.fh(56535);
    this.maxLabel.Size = new Size(EmbeddedDataReader.GetInt(500), EmbeddedDataReader.GetInt(31));
    this.maxLabel.TabIndex = EmbeddedDataReader.GetInt(40);
    this.maxLabel.Text = StringLookup.fh(56489);
    this.maxLabel.TextAlign = (ContentAlignment)EmbeddedDataReader.GetInt(7);
    this.minLabel.AutoSize = EmbeddedDataReader.GetInt(1) != 0;
    this.minLabel.ForeColor = Color.Black;
    this.minLabel.Location = new Point(EmbeddedDataReader.GetInt(8), EmbeddedDataReader.GetInt(45));
    this.minLabel.Name = StringLookup.fh(56511);
    this.minLabel.Size = new Size(EmbeddedDataReader.GetInt(374), EmbeddedDataReader.GetInt(31));
    this.minLabel.TabIndex = EmbeddedDataReader.GetInt(342);
    this.minLabel.Text = StringLookup.fh(56465);
    this.offsetMarker.BackColor = Color.Green;
    this.offsetMarker.Location = new Point(EmbeddedDataReader.GetInt(438), EmbeddedDataReader.GetInt(261));
    this.offsetMarker.Name = StringLookup.fh(56423);
    this.offsetMarker.Size = new Size(EmbeddedDataReader.GetInt(4), EmbeddedDataReader.GetInt(27));
    this.offsetMarker.TabIndex = EmbeddedDataReader.GetInt(510);
    this.scaleMarker.BackColor = Color.FromArgb(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(127), EmbeddedDataReader.GetInt(128));
    this.scaleMarker.ForeColor = SystemColors.ControlText;
    this.scaleMarker.Location = new Point(EmbeddedDataReader.GetInt(438), EmbeddedDataReader.GetInt(264));
    this.scaleMarker.Name = StringLookup.fh(56440);
    this.scaleMarker.Size = new Size(EmbeddedDataReader.GetInt(4), EmbeddedDataReader.GetInt(27));
    this.scaleMarker.TabIndex = EmbeddedDataReader.GetInt(118);
    this.rangeTrack.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(31);
    this.rangeTrack.BackColor = SystemColors.Control;
    this.rangeTrack.BorderStyle = (BorderStyle)EmbeddedDataReader.GetInt(1);
    this.rangeTrack.Location = new Point(EmbeddedDataReader.GetInt(45), EmbeddedDataReader.GetInt(199));
    this.rangeTrack.Name = StringLookup.fh(56392);
    this.rangeTrack.Size = new Size(EmbeddedDataReader.GetInt(522), EmbeddedDataReader.GetInt(7));
    this.rangeTrack.TabIndex = EmbeddedDataReader.GetInt(1);
    this.primaryLabel.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(31);
    this.primaryLabel.AutoEllipsis = EmbeddedDataReader.GetInt(1) != 0;
    this.primaryLabel.ForeColor = Color.Black;
    this.primaryLabel.Location = new Point(EmbeddedDataReader.GetInt(8), EmbeddedDataReader.GetInt(98));
    this.primaryLabel.Name = StringLookup.fh(56405);
    this.primaryLabel.Size = new Size(EmbeddedDataReader.GetInt(523), EmbeddedDataReader.GetInt(31));
    this.primaryLabel.TabIndex = EmbeddedDataReader.GetInt(4);
    this.primaryLabel.Text = StringLookup.fh(56412);
    this.secondaryLabel.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(31);
    this.secondaryLabel.AutoEllipsis = EmbeddedDataReader.GetInt(1) != 0;
    this.secondaryLabel.ForeColor = Color.Black;
    this.secondaryLabel.Location = new Point(EmbeddedDataReader.GetInt(8), EmbeddedDataReader.GetInt(109));
    this.secondaryLabel.Name = StringLookup.fh(56355);
    this.secondaryLabel.Size = new Size(EmbeddedDataReader.GetInt(523), EmbeddedDataReader.GetInt(31));
    this.secondaryLabel.TabIndex = EmbeddedDataReader.GetInt(7);
    this.secondaryLabel.Text = StringLookup.fh(56362);
    this.offsetLabel.AutoSize = EmbeddedDataReader.GetInt(1) != 0;
    this.offsetLabel.BackColor = SystemColors.Control;
    this.offsetLabel.ForeColor = Color.Green;
    this.offsetLabel.Location = new Point(EmbeddedDataReader.GetInt(8), EmbeddedDataReader.GetInt(240));
    this.offsetLabel.Name = StringLookup.fh(56369);
    this.offsetLabel.Size = new Size(EmbeddedDataReader.GetInt(93), EmbeddedDataReader.GetInt(31));
    this.offsetLabel.TabIndex = EmbeddedDataReader.GetInt(44);
    this.offsetLabel.Text = StringLookup.fh(56381);
    this.scaleLabel.AutoSize = EmbeddedDataReader.GetInt(1) != 0;
    this.scaleLabel.ForeColor = Color.FromArgb(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(127), EmbeddedDataReader.GetInt(128));
    this.scaleLabel.Location = new Point(EmbeddedDataReader.GetInt(8), EmbeddedDataReader.GetInt(264));
    this.scaleLabel.Name = StringLookup.fh(56334);
    this.scaleLabel.Size = new Size(EmbeddedDataReader.GetInt(70), EmbeddedDataReader.GetInt(31));
    this.scaleLabel.TabIndex = EmbeddedDataReader.GetInt(33);
    this.scaleLabel.Text = StringLookup.fh(56344);
    this.AutoScaleDimensions = new SizeF(EmbeddedDataReader.GetFloat(7), EmbeddedDataReader.GetFloat(8));
    this.AutoScaleMode = (AutoScaleMode)EmbeddedDataReader.GetInt(1);
    this.Controls.Add(this.outerPanel);
    this.Name = StringLookup.fh(57321);
    this.Size = new Size(EmbeddedDataReader.GetInt(449), EmbeddedDataReader.GetInt(284));
    this.outerPanel.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
    this.outerPanel.PerformLayout();
    this.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
  }
}
