using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

partial class ProgressForm
  {
  private IContainer components;
  private ProgressBar progressBar1;
  private Label lbTitle;
  private Label lbTail;
  private Label lbSpecial;
  private Button btOK;
  private Button btCancel;
  private Panel panelBottom;
  private string workInProgressText = ResourceDecryptor.LookupString(28643);
  private string cancelPendingText = ResourceDecryptor.LookupString(28463);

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
    progressBar1 = new ProgressBar();
    lbTitle = new Label();
    lbTail = new Label();
    lbSpecial = new Label();
    btOK = new Button();
    btCancel = new Button();
    panelBottom = new Panel();
    SuspendLayout();
    // progressBar1
      progressBar1.Anchor = (AnchorStyles)IntConstants.fi(57);
    progressBar1.ForeColor = SystemColors.ControlText;
      progressBar1.Location = new System.Drawing.Point(IntConstants.fi(58), IntConstants.fi(59));
      progressBar1.Margin = new System.Windows.Forms.Padding(2);
    progressBar1.Name = ResourceDecryptor.LookupString(28055);
    progressBar1.Size = new System.Drawing.Size(IntConstants.fi(60), IntConstants.fi(61));
    progressBar1.TabIndex = 10;
    // lbTitle
    lbTitle.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
    lbTitle.AutoSize = true;
    lbTitle.ForeColor = SystemColors.ControlText;
    lbTitle.Location = new Point(IntConstants.fi(18), IntConstants.fi(62));
    lbTitle.Margin = new Padding(2, 0, 2, 0);
    lbTitle.Name = ResourceDecryptor.LookupString(28035);
    lbTitle.Size = new System.Drawing.Size(IntConstants.fi(63), 13);
    lbTitle.TabIndex = IntConstants.fi(12);
    lbTitle.Text = ResourceDecryptor.LookupString(28082);
    // lbTail
    lbTail.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
    lbTail.AutoSize = true;
    lbTail.ForeColor = SystemColors.ControlText;
    lbTail.Location = new Point(IntConstants.fi(18), 10);
    lbTail.Margin = new Padding(2, 0, 2, 0);
    lbTail.Name = ResourceDecryptor.LookupString(28066);
    lbTail.Size = new System.Drawing.Size(IntConstants.fi(64), 13);
    lbTail.TabIndex = IntConstants.fi(11);
    lbTail.Text = ResourceDecryptor.LookupString(28114);
    // lbSpecial
    lbSpecial.Anchor = (AnchorStyles)IntConstants.fi(57);
    lbSpecial.ForeColor = SystemColors.ControlText;
    lbSpecial.Location = new Point(IntConstants.fi(18), IntConstants.fi(50));
    lbSpecial.Margin = new Padding(2, 0, 2, 0);
    lbSpecial.Name = ResourceDecryptor.LookupString(28099);
    lbSpecial.Size = new System.Drawing.Size(IntConstants.fi(65), IntConstants.fi(66));
    lbSpecial.TabIndex = IntConstants.fi(22);
      lbSpecial.Text = ResourceDecryptor.LookupString(28153);
    // btOK
    btOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
    btOK.BackColor = System.Drawing.SystemColors.Control;
    btOK.FlatAppearance.BorderColor = Color.Black;
    btOK.Font = new Font(ResourceDecryptor.LookupString(28148), IntConstants.fk(3), FontStyle.Regular, (GraphicsUnit)IntConstants.fi(4), (byte)IntConstants.fi(42));
    btOK.ForeColor = SystemColors.ControlText;
    btOK.Location = new Point(IntConstants.fi(67), IntConstants.fi(68));
    btOK.Margin = new Padding(2);
    btOK.Name = ResourceDecryptor.LookupString(27929);
    btOK.Size = new Size(IntConstants.fi(45), IntConstants.fi(46));
    btOK.TabIndex = 1;
    btOK.Text = ResourceDecryptor.LookupString(27924);
    btOK.UseVisualStyleBackColor = false;
    btOK.Click += new System.EventHandler(btOK_Click);
    // btCancel
    btCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
    btCancel.BackColor = System.Drawing.SystemColors.Control;
    btCancel.FlatAppearance.BorderColor = System.Drawing.Color.Black;
    btCancel.Font = new Font(ResourceDecryptor.LookupString(28148), IntConstants.fk(3), FontStyle.Regular, (GraphicsUnit)IntConstants.fi(4), (byte)IntConstants.fi(42));
    btCancel.ForeColor = SystemColors.ControlText;
    btCancel.Location = new Point(IntConstants.fi(67), IntConstants.fi(68));
    btCancel.Margin = new Padding(2);
    btCancel.Name = ResourceDecryptor.LookupString(27916);
    btCancel.Size = new Size(IntConstants.fi(45), IntConstants.fi(46));
    btCancel.TabIndex = 0;
    btCancel.Text = ResourceDecryptor.LookupString(27962);
    btCancel.UseVisualStyleBackColor = false;
      btCancel.Click += new System.EventHandler(btClose_Click);
    // panelBottom
    panelBottom.BackColor = System.Drawing.Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
    panelBottom.Dock = DockStyle.Bottom;
    panelBottom.ForeColor = SystemColors.ControlText;
    panelBottom.Location = new Point(0, IntConstants.fi(69));
    panelBottom.Margin = new Padding(2);
    panelBottom.Name = ResourceDecryptor.LookupString(27965);
    panelBottom.Size = new Size(IntConstants.fi(70), IntConstants.fi(11));
    panelBottom.TabIndex = IntConstants.fi(49);

    AutoScaleDimensions = new SizeF(IntConstants.fk(1), IntConstants.fk(2));
    AutoScaleMode = AutoScaleMode.Font;
    ClientSize = new Size(IntConstants.fi(70), IntConstants.fi(71));
    Controls.Add(panelBottom);
    Controls.Add(lbSpecial);
      Controls.Add(lbTail);
    Controls.Add(lbTitle);
    Controls.Add(progressBar1);
    Controls.Add(btCancel);
    Controls.Add(btOK);
    FormBorderStyle = (FormBorderStyle)IntConstants.fi(22);
    Margin = new Padding(2);
    MinimumSize = new Size(IntConstants.fi(72), IntConstants.fi(73));
    Name = ResourceDecryptor.LookupString(27956);
    Opacity = IntConstants.fl(0);
    ShowIcon = false;
    StartPosition = FormStartPosition.Manual;
    Text = ResourceDecryptor.LookupString(27943);
    FormClosing += new FormClosingEventHandler(ProgressForm_FormClosing);
    ResumeLayout(false);
    PerformLayout();
    }
}
