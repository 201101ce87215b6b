using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class RangeBarControl
{
    private IContainer components = null;
    private Panel containerPanel;
    private Panel currentMarker;
    private Panel limitMarker;
    private Panel barPanel;
    private Label minLabel;
    private Label itemLabel;
    private Label reservedLabel;
    private Label maxLabel;
    private Label currentLabel;
    private Label limitLabel;
    protected override void Dispose(bool disposing)
    {
        if ((disposing && this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        this.containerPanel = new Panel();
        this.currentMarker = new Panel();
        this.limitMarker = new Panel();
        this.barPanel = new Panel();
        this.minLabel = new Label();
        this.itemLabel = new Label();
        this.reservedLabel = new Label();
        this.maxLabel = new Label();
        this.currentLabel = new Label();
        this.limitLabel = new Label();
        this.containerPanel.SuspendLayout();
        this.SuspendLayout();
        this.containerPanel.BackColor = SystemColors.Control;
        this.containerPanel.BorderStyle = BorderStyle.FixedSingle;
        this.containerPanel.Controls.Add(this.currentMarker);
        this.containerPanel.Controls.Add(this.limitMarker);
        this.containerPanel.Controls.Add(this.barPanel);
        this.containerPanel.Controls.Add(this.minLabel);
        this.containerPanel.Controls.Add(this.itemLabel);
        this.containerPanel.Controls.Add(this.reservedLabel);
        this.containerPanel.Controls.Add(this.maxLabel);
        this.containerPanel.Controls.Add(this.currentLabel);
        this.containerPanel.Controls.Add(this.limitLabel);
        this.containerPanel.Dock = DockStyle.Fill;
        this.containerPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        this.containerPanel.Name = StringTable.GetString(61705);
        this.containerPanel.Size = new Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(282));
        this.containerPanel.TabIndex = ConstantLookup.GetInt(125);
        this.currentMarker.BackColor = Color.Green;
        this.currentMarker.Location = new Point(ConstantLookup.GetInt(372), ConstantLookup.GetInt(258));
        this.currentMarker.Name = StringTable.GetString(61712);
        this.currentMarker.Size = new Size(ConstantLookup.GetInt(4), ConstantLookup.GetInt(24));
        this.currentMarker.TabIndex = ConstantLookup.GetInt(501);
        this.limitMarker.BackColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        this.limitMarker.ForeColor = SystemColors.ControlText;
        this.limitMarker.Location = new Point(ConstantLookup.GetInt(372), ConstantLookup.GetInt(262));
        this.limitMarker.Name = StringTable.GetString(61731);
        this.limitMarker.Size = new Size(ConstantLookup.GetInt(4), ConstantLookup.GetInt(24));
        this.limitMarker.TabIndex = ConstantLookup.GetInt(115);
        this.barPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.barPanel.BackColor = SystemColors.Control;
        this.barPanel.BorderStyle = BorderStyle.FixedSingle;
        this.barPanel.Location = new Point(ConstantLookup.GetInt(42), ConstantLookup.GetInt(192));
        this.barPanel.Name = StringTable.GetString(61747);
        this.barPanel.Size = new Size(ConstantLookup.GetInt(517), ConstantLookup.GetInt(7));
        this.barPanel.TabIndex = ConstantLookup.GetInt(1);
        this.minLabel.AutoSize = true;
        this.minLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(42));
        this.minLabel.Name = StringTable.GetString(62150);
        this.minLabel.Size = new Size(ConstantLookup.GetInt(104), ConstantLookup.GetInt(28));
        this.minLabel.TabIndex = ConstantLookup.GetInt(4);
        this.minLabel.Text = StringTable.GetString(62159);
        this.itemLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.itemLabel.AutoEllipsis = true;
        this.itemLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(95));
        this.itemLabel.Name = StringTable.GetString(62164);
        this.itemLabel.Size = new Size(ConstantLookup.GetInt(518), ConstantLookup.GetInt(28));
        this.itemLabel.TabIndex = ConstantLookup.GetInt(167);
        this.itemLabel.Text = StringTable.GetString(62173);
        this.reservedLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.reservedLabel.AutoEllipsis = true;
        this.reservedLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(106));
        this.reservedLabel.Name = StringTable.GetString(62177);
        this.reservedLabel.Size = new Size(ConstantLookup.GetInt(518), ConstantLookup.GetInt(28));
        this.reservedLabel.TabIndex = ConstantLookup.GetInt(163);
        this.reservedLabel.Text = StringTable.GetString(62184);
        this.maxLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        this.maxLabel.AutoSize = true;
        this.maxLabel.Location = new Point(ConstantLookup.GetInt(521), ConstantLookup.GetInt(42));
        this.maxLabel.Name = StringTable.GetString(62206);
        this.maxLabel.Size = new Size(ConstantLookup.GetInt(226), ConstantLookup.GetInt(28));
        this.maxLabel.TabIndex = ConstantLookup.GetInt(7);
        this.maxLabel.Text = StringTable.GetString(62087);
        this.currentLabel.AutoSize = true;
        this.currentLabel.BackColor = SystemColors.Control;
        this.currentLabel.ForeColor = Color.Green;
        this.currentLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(236));
        this.currentLabel.Name = StringTable.GetString(62092);
        this.currentLabel.Size = new Size(ConstantLookup.GetInt(239), ConstantLookup.GetInt(28));
        this.currentLabel.TabIndex = ConstantLookup.GetInt(41);
        this.currentLabel.Text = StringTable.GetString(62097);
        this.limitLabel.AutoSize = true;
        this.limitLabel.ForeColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        this.limitLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(262));
        this.limitLabel.Name = StringTable.GetString(62106);
        this.limitLabel.Size = new Size(ConstantLookup.GetInt(290), ConstantLookup.GetInt(28));
        this.limitLabel.TabIndex = ConstantLookup.GetInt(30);
        this.limitLabel.Text = StringTable.GetString(62124);
        this.AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.containerPanel);
        this.Name = StringTable.GetString(62134);
        this.Size = new Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(282));
        this.containerPanel.ResumeLayout(false);
        this.containerPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
