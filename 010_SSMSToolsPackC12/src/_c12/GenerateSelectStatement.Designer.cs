using SSMSToolsPackB.Diagnostics;
using PostSharp.Aspects;

partial class AboutDialog
{
  private System.ComponentModel.IContainer components = null;
  private System.Windows.Forms.Panel pnlMain;
  private System.Windows.Forms.LinkLabel lblCompany;
  private System.Windows.Forms.Button btnOk;
  private System.Windows.Forms.Label lblTitle;
  private System.Windows.Forms.Label lblVersion;

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.pnlMain = new System.Windows.Forms.Panel();
    this.lblVersion = new System.Windows.Forms.Label();
    this.lblCompany = new System.Windows.Forms.LinkLabel();
    this.btnOk = new System.Windows.Forms.Button();
    this.lblTitle = new System.Windows.Forms.Label();
    this.pnlMain.SuspendLayout();
    this.SuspendLayout();

    this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this.pnlMain.Controls.Add(this.lblVersion);
    this.pnlMain.Controls.Add(this.lblCompany);
    this.pnlMain.Controls.Add(this.btnOk);
    this.pnlMain.Controls.Add(this.lblTitle);
    this.pnlMain.Dock = (System.Windows.Forms.DockStyle)ConstantLookup.GetInt(22);
    this.pnlMain.Location = new System.Drawing.Point(0, 0);
    this.pnlMain.Name = StringTable.fi(83760);
    this.pnlMain.Size = new System.Drawing.Size(ConstantLookup.GetInt(536), ConstantLookup.GetInt(381));
    this.pnlMain.TabIndex = 0;

    this.lblVersion.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(28);
    this.lblVersion.BackColor = System.Drawing.Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
    this.lblVersion.Font = new System.Drawing.Font(StringTable.fi(83769), ConstantLookup.GetFloat(24), System.Drawing.FontStyle.Regular, (System.Drawing.GraphicsUnit)ConstantLookup.GetInt(8), (byte)ConstantLookup.GetInt(57));
    this.lblVersion.ForeColor = System.Drawing.Color.White;
    this.lblVersion.Location = new System.Drawing.Point(0, 0);
    this.lblVersion.Margin = new System.Windows.Forms.Padding(0);
    this.lblVersion.Name = StringTable.fi(82112);
    this.lblVersion.Padding = new System.Windows.Forms.Padding(0, 0, 0, ConstantLookup.GetInt(24));
    this.lblVersion.Size = new System.Drawing.Size(ConstantLookup.GetInt(591), ConstantLookup.GetInt(363));
    this.lblVersion.TabIndex = ConstantLookup.GetInt(45);
    this.lblVersion.Text = StringTable.fi(82135);
    this.lblVersion.TextAlign = (System.Drawing.ContentAlignment)ConstantLookup.GetInt(459);

    this.lblCompany.ActiveLinkColor = System.Drawing.Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
    this.lblCompany.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(41);
    this.lblCompany.AutoSize = true;
    this.lblCompany.BackColor = System.Drawing.SystemColors.Control;
    this.lblCompany.DisabledLinkColor = System.Drawing.Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
    this.lblCompany.Font = new System.Drawing.Font(StringTable.fi(82145), ConstantLookup.GetFloat(19), System.Drawing.FontStyle.Regular, (System.Drawing.GraphicsUnit)ConstantLookup.GetInt(8), (byte)ConstantLookup.GetInt(57));
    this.lblCompany.ForeColor = System.Drawing.Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
    this.lblCompany.LinkColor = System.Drawing.Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
    this.lblCompany.Location = new System.Drawing.Point(ConstantLookup.GetInt(19), ConstantLookup.GetInt(331));
    this.lblCompany.Margin = new System.Windows.Forms.Padding(ConstantLookup.GetInt(41), 0, ConstantLookup.GetInt(8), 0);
    this.lblCompany.Name = StringTable.fi(82172);
    this.lblCompany.Size = new System.Drawing.Size(ConstantLookup.GetInt(167), ConstantLookup.GetInt(73));
    this.lblCompany.TabIndex = ConstantLookup.GetInt(40);
    this.lblCompany.TabStop = true;
    this.lblCompany.Text = StringTable.fi(82061);
    this.lblCompany.TextAlign = (System.Drawing.ContentAlignment)ConstantLookup.GetInt(27);
    this.lblCompany.VisitedLinkColor = System.Drawing.Color.FromArgb(0, ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
    this.lblCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);

    this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(32);
    this.btnOk.BackColor = System.Drawing.SystemColors.Control;
    this.btnOk.DialogResult = (System.Windows.Forms.DialogResult)ConstantLookup.GetInt(4);
    this.btnOk.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    this.btnOk.Font = new System.Drawing.Font(StringTable.fi(82145), ConstantLookup.GetFloat(0), System.Drawing.FontStyle.Regular, (System.Drawing.GraphicsUnit)ConstantLookup.GetInt(8), (byte)ConstantLookup.GetInt(57));
    this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
    this.btnOk.Location = new System.Drawing.Point(ConstantLookup.GetInt(120), ConstantLookup.GetInt(37));
    this.btnOk.Margin = new System.Windows.Forms.Padding(ConstantLookup.GetInt(4));
    this.btnOk.Name = StringTable.fi(82075);
    this.btnOk.Size = new System.Drawing.Size(ConstantLookup.GetInt(55), ConstantLookup.GetInt(60));
    this.btnOk.TabIndex = 0;
    this.btnOk.Text = StringTable.fi(82081);
    this.btnOk.UseVisualStyleBackColor = false;

    this.lblTitle.Anchor = (System.Windows.Forms.AnchorStyles)ConstantLookup.GetInt(41);
    this.lblTitle.AutoSize = true;
    this.lblTitle.Font = new System.Drawing.Font(StringTable.fi(82145), ConstantLookup.GetFloat(19), System.Drawing.FontStyle.Regular, (System.Drawing.GraphicsUnit)ConstantLookup.GetInt(8), (byte)ConstantLookup.GetInt(57));
    this.lblTitle.Location = new System.Drawing.Point(ConstantLookup.GetInt(19), ConstantLookup.GetInt(168));
    this.lblTitle.Margin = new System.Windows.Forms.Padding(ConstantLookup.GetInt(41), 0, ConstantLookup.GetInt(8), 0);
    this.lblTitle.Name = StringTable.fi(82082);
    this.lblTitle.Size = new System.Drawing.Size(ConstantLookup.GetInt(340), ConstantLookup.GetInt(73));
    this.lblTitle.TabIndex = ConstantLookup.GetInt(58);
    this.lblTitle.Text = StringTable.fi(82099);
    this.lblTitle.TextAlign = (System.Drawing.ContentAlignment)ConstantLookup.GetInt(27);

    this.AcceptButton = this.btnOk;
    this.AutoScaleDimensions = new System.Drawing.SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.BackColor = System.Drawing.SystemColors.Control;
    this.CancelButton = this.btnOk;
    this.ClientSize = new System.Drawing.Size(ConstantLookup.GetInt(536), ConstantLookup.GetInt(381));
    this.Controls.Add(this.pnlMain);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = StringTable.fi(82006);
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = StringTable.fi(82009);
    this.pnlMain.ResumeLayout(false);
    this.pnlMain.PerformLayout();
    this.ResumeLayout(false);
  }
}
