/*
 * A WinForms control that shows a title, two value labels and a divider inside one bordered panel.
 * InitializeComponent builds the controls and their layout. Populate then fills the labels from a
 * TemporalFormatter and repositions two of them, so it relies on the controls already being
 * constructed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#nullable disable

public class InfoBanner : UserControl
{
  private IContainer components;
  private Panel contentPanel;
  private Panel dividerPanel;
  private Label primaryLabel;
  private Label secondaryLabel;
  private Label titleLabel;

  public InfoBanner()
  {
    this.InitializeComponent();
    this.Dock = (DockStyle) EmbeddedDataReader.GetInt(25);
    this.AutoScaleMode = (AutoScaleMode) EmbeddedDataReader.GetInt(0);
  }

  public void Populate<T>(TemporalFormatter<T> formatter)
  {
    this.titleLabel.Text = StringLookup.fh(55724) + formatter.Min;
    this.primaryLabel.Text = StringLookup.fh(55680) + formatter.FormatKey(formatter.Primary);
    this.secondaryLabel.Text = StringLookup.fh(55738) + formatter.FormatKey(formatter.Secondary);
    // Places secondaryLabel so its right edge sits a fixed margin inside contentPanel, using the
    // label's current width.
    this.secondaryLabel.Left = this.contentPanel.Width - this.secondaryLabel.Width - EmbeddedDataReader.GetInt(7);
    this.titleLabel.Left = (this.Width - this.titleLabel.Width) / EmbeddedDataReader.GetInt(4);
    this.dividerPanel.BackColor = Color.FromArgb(EmbeddedDataReader.GetInt(505));
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Layout is suspended while the children, sizes and positions are set, then resumed once at the
  /// end.
  /// </summary>
  private void InitializeComponent()
  {
    this.contentPanel = new Panel();
    this.titleLabel = new Label();
    this.dividerPanel = new Panel();
    this.primaryLabel = new Label();
    this.secondaryLabel = new Label();
    this.contentPanel.SuspendLayout();
    this.SuspendLayout();
    this.contentPanel.BackColor = SystemColors.Control;
    this.contentPanel.BorderStyle = (BorderStyle) EmbeddedDataReader.GetInt(1);
    this.contentPanel.Controls.Add((Control) this.titleLabel);
    this.contentPanel.Controls.Add((Control) this.dividerPanel);
    this.contentPanel.Controls.Add((Control) this.primaryLabel);
    this.contentPanel.Controls.Add((Control) this.secondaryLabel);
    this.contentPanel.Dock = (DockStyle) EmbeddedDataReader.GetInt(25);
    this.contentPanel.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
    this.contentPanel.Name = StringLookup.fh(55643);
    this.contentPanel.Size = new Size(EmbeddedDataReader.GetInt(449), EmbeddedDataReader.GetInt(148));
    this.contentPanel.TabIndex = EmbeddedDataReader.GetInt(499);
    this.titleLabel.Anchor = (AnchorStyles) EmbeddedDataReader.GetInt(8);
    this.titleLabel.AutoSize = EmbeddedDataReader.GetInt(1) != 0;
    this.titleLabel.ForeColor = Color.Black;
    this.titleLabel.Location = new Point(EmbeddedDataReader.GetInt(75), EmbeddedDataReader.GetInt(133));
    this.titleLabel.Name = StringLookup.fh(55686);
    this.titleLabel.Size = new Size(EmbeddedDataReader.GetInt(329), EmbeddedDataReader.GetInt(31));
    this.titleLabel.TabIndex = EmbeddedDataReader.GetInt(168);
    this.titleLabel.Text = StringLookup.fh(55663);
    this.titleLabel.TextAlign = (ContentAlignment) EmbeddedDataReader.GetInt(43);
    this.dividerPanel.Anchor = (AnchorStyles) EmbeddedDataReader.GetInt(31);
    this.dividerPanel.BackColor = SystemColors.Control;
    this.dividerPanel.BorderStyle = (BorderStyle) EmbeddedDataReader.GetInt(1);
    this.dividerPanel.Location = new Point(EmbeddedDataReader.GetInt(45), EmbeddedDataReader.GetInt(113));
    this.dividerPanel.Name = StringLookup.fh(55650);
    this.dividerPanel.Size = new Size(EmbeddedDataReader.GetInt(522), EmbeddedDataReader.GetInt(7));
    this.dividerPanel.TabIndex = EmbeddedDataReader.GetInt(1);
    this.primaryLabel.AutoSize = EmbeddedDataReader.GetInt(1) != 0;
    this.primaryLabel.ForeColor = Color.Black;
    this.primaryLabel.Location = new Point(EmbeddedDataReader.GetInt(8), EmbeddedDataReader.GetInt(45));
    this.primaryLabel.Name = StringLookup.fh(55636);
    this.primaryLabel.Size = new Size(EmbeddedDataReader.GetInt(107), EmbeddedDataReader.GetInt(31));
    this.primaryLabel.TabIndex = EmbeddedDataReader.GetInt(4);
    this.primaryLabel.Text = StringLookup.fh(55700);
    this.secondaryLabel.Anchor = (AnchorStyles) EmbeddedDataReader.GetInt(52);
    this.secondaryLabel.ForeColor = Color.Black;
    this.secondaryLabel.Location = new Point(EmbeddedDataReader.GetInt(256), EmbeddedDataReader.GetInt(45));
    this.secondaryLabel.Name = StringLookup.fh(55707);
    this.secondaryLabel.Size = new Size(EmbeddedDataReader.GetInt(500), EmbeddedDataReader.GetInt(31));
    this.secondaryLabel.TabIndex = EmbeddedDataReader.GetInt(7);
    this.secondaryLabel.Text = StringLookup.fh(55588);
    this.secondaryLabel.TextAlign = (ContentAlignment) EmbeddedDataReader.GetInt(7);
    this.AutoScaleDimensions = new SizeF(EmbeddedDataReader.GetFloat(7), EmbeddedDataReader.GetFloat(8));
    this.AutoScaleMode = (AutoScaleMode) EmbeddedDataReader.GetInt(1);
    this.Controls.Add((Control) this.contentPanel);
    this.ForeColor = Color.Black;
    this.Name = StringLookup.fh(55595);
    this.Size = new Size(EmbeddedDataReader.GetInt(449), EmbeddedDataReader.GetInt(148));
    this.contentPanel.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
    this.contentPanel.PerformLayout();
    this.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
  }
}
