using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class ValueInfoControl
{
    private IContainer components = null;
    private Panel containerPanel;
    private Panel barPanel;
    private Label itemLabel;
    private Label tagLabel;
    private Label centerLabel;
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
        this.barPanel = new Panel();
        this.itemLabel = new Label();
        this.tagLabel = new Label();
        this.centerLabel = new Label();
        this.containerPanel.SuspendLayout();
        this.SuspendLayout();

        this.containerPanel.BackColor = SystemColors.Control;
        this.containerPanel.BorderStyle = BorderStyle.FixedSingle;
        this.containerPanel.Controls.Add(this.centerLabel);
        this.containerPanel.Controls.Add(this.barPanel);
        this.containerPanel.Controls.Add(this.itemLabel);
        this.containerPanel.Controls.Add(this.tagLabel);
        this.containerPanel.Dock = DockStyle.Fill;
        this.containerPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        this.containerPanel.Name = StringTable.GetString(62057);
        this.containerPanel.Size = new Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(145));
        this.containerPanel.TabIndex = ConstantLookup.GetInt(166);

        this.barPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.barPanel.BackColor = SystemColors.Control;
        this.barPanel.BorderStyle = BorderStyle.FixedSingle;
        this.barPanel.Location = new Point(ConstantLookup.GetInt(42), ConstantLookup.GetInt(110));
        this.barPanel.Name = StringTable.GetString(61979);
        this.barPanel.Size = new Size(ConstantLookup.GetInt(517), ConstantLookup.GetInt(7));
        this.barPanel.TabIndex = ConstantLookup.GetInt(1);

        this.itemLabel.AutoSize = true;
        this.itemLabel.Location = new Point(ConstantLookup.GetInt(8), ConstantLookup.GetInt(42));
        this.itemLabel.Name = StringTable.GetString(61998);
        this.itemLabel.Size = new Size(ConstantLookup.GetInt(104), ConstantLookup.GetInt(28));
        this.itemLabel.TabIndex = ConstantLookup.GetInt(4);
        this.itemLabel.Text = StringTable.GetString(61970);

        this.tagLabel.AutoSize = true;
        this.tagLabel.Location = new Point(ConstantLookup.GetInt(522), ConstantLookup.GetInt(42));
        this.tagLabel.Name = StringTable.GetString(62064);
        this.tagLabel.Size = new Size(ConstantLookup.GetInt(226), ConstantLookup.GetInt(28));
        this.tagLabel.TabIndex = ConstantLookup.GetInt(7);
        this.tagLabel.Text = StringTable.GetString(62007);
        this.tagLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

        this.centerLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
        this.centerLabel.AutoSize = true;
        this.centerLabel.Location = new Point(ConstantLookup.GetInt(139), ConstantLookup.GetInt(130));
        this.centerLabel.Name = StringTable.GetString(62041);
        this.centerLabel.Size = new Size(ConstantLookup.GetInt(108), ConstantLookup.GetInt(28));
        this.centerLabel.TabIndex = ConstantLookup.GetInt(375);
        this.centerLabel.Text = StringTable.GetString(62012);
        this.centerLabel.TextAlign = ContentAlignment.MiddleCenter;

        this.AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.containerPanel);
        this.Name = StringTable.GetString(62073);
        this.Size = new Size(ConstantLookup.GetInt(439), ConstantLookup.GetInt(145));
        this.containerPanel.ResumeLayout(false);
        this.containerPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
