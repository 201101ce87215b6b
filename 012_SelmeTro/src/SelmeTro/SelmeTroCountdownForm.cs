/*
 * Shows a borderless popup with a message and a seconds countdown, and closes it when time runs
 * out. The constructor sets a fixed starting count, then stores the caller's duration in
 * milliseconds. Shown starts a one-second timer; each tick subtracts 1000 and refreshes the label.
 * SetMessage resizes the form to its text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PostSharp.Aspects;

public class SelmeTroCountdownForm : Form
{
	public SelmeTroCountdownForm(int duration) : this(duration, false)
	{
	}

	public SelmeTroCountdownForm(int duration, bool flag)
	{
		this.remainingTime = 3500;
		this.flag = flag;
		this.InitializeComponent();
		// Uses the 3500 set above, so the label reads 3 by integer division until the first tick,
		// whatever the duration.
		this.lblCountdown.Text = string.Format("Preparing... {0}", this.remainingTime / 1000);
		this.remainingTime = duration;
	}

	protected override bool ShowWithoutActivation
	{
		get
		{
			// True lets the popup appear without taking focus from the active window.
			bool result = true;
			return result;
		}
	}

	private void m_pnlTitle_MouseDown(object sender, MouseEventArgs e)
	{
		bool flag = e.Button == MouseButtons.Left;
		if (flag)
		{
			Duplex.e();
			Duplex.c(base.Handle, 161, 2, 0);
		}
	}

	public void SetMessage(string message)
	{
		this.lblTitle.Text = message;
		// Width is clamped to 360–600: a 200-pixel label gives 230, raised to 360.
		int num = Math.Max(Math.Min(this.lblTitle.Width + 30, 600), 360);
		bool flag = base.Width != num;
		if (flag)
		{
			base.Width = num;
		}
		// Height is only capped, at 540, with no lower bound.
		int num2 = Math.Min(this.lblTitle.Top + this.lblTitle.Height + 20, 540);
		bool flag2 = base.Height != num2;
		if (flag2)
		{
			base.Height = num2;
		}
	}

	private void btnClose_Click(object sender, EventArgs e)
	{
		this.Close();
	}

	private void instance_Shown(object sender, EventArgs e)
	{
		Timer timer = new Timer();
		timer.Interval = 1000;
		timer.Tick += this.instance_Tick;
		timer.Enabled = true;
		timer.Start();
	}

	private void instance_Tick(object sender, EventArgs e)
	{
		// With duration 2500 the ticks leave 1500, 500, then -500; the label shows 1, 0, 0, and
		// the third tick closes the form.
		this.remainingTime -= 1000;
		this.lblCountdown.Text = string.Format("Preparing... {0}", this.remainingTime / 1000);
		bool flag = this.remainingTime <= 0;
		if (flag)
		{
			Timer timer = sender as Timer;
			if (timer != null)
			{
				timer.Stop();
			}
			this.Close();
		}
	}

	protected override void Dispose(bool disposing)
	{
		bool flag = disposing;
		if (flag)
		{
			IContainer components = this.components;
			bool flag2 = components != null;
			if (flag2)
			{
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.panelMain = new Panel();
		this.btnClose = new Button();
		this.lblCountdown = new Label();
		this.panelBottom = new Panel();
		this.lblTitle = new Label();
		this.panelMain.SuspendLayout();
		this.SuspendLayout();
		this.panelMain.BackColor = Color.White;
		this.panelMain.BorderStyle = BorderStyle.FixedSingle;
		this.panelMain.Controls.Add(this.btnClose);
		this.panelMain.Controls.Add(this.lblCountdown);
		this.panelMain.Controls.Add(this.panelBottom);
		this.panelMain.Controls.Add(this.lblTitle);
		this.panelMain.Dock = DockStyle.Fill;
		this.panelMain.Location = new Point(0, 0);
		this.panelMain.Name = "panelMain";
		this.panelMain.Size = new Size(360, 100);
		this.panelMain.TabIndex = 0;
		this.panelMain.MouseDown += this.m_pnlTitle_MouseDown;
		this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.btnClose.BackColor = Color.WhiteSmoke;
		this.btnClose.BackgroundImage = SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap03();
		this.btnClose.BackgroundImageLayout = ImageLayout.Center;
		this.btnClose.FlatAppearance.BorderSize = 0;
		this.btnClose.FlatStyle = FlatStyle.Flat;
		this.btnClose.Location = new Point(330, 2);
		this.btnClose.Name = "btnClose";
		this.btnClose.Size = new Size(24, 24);
		this.btnClose.TabIndex = 0;
		this.btnClose.UseVisualStyleBackColor = false;
		this.btnClose.Click += this.btnClose_Click;
		this.lblCountdown.BackColor = Color.WhiteSmoke;
		this.lblCountdown.Dock = DockStyle.Top;
		this.lblCountdown.ForeColor = Color.Black;
		this.lblCountdown.Location = new Point(0, 0);
		this.lblCountdown.Name = "lblCountdown";
		this.lblCountdown.Size = new Size(358, 30);
		this.lblCountdown.TabIndex = 2;
		this.lblCountdown.Text = string.Empty;
		this.lblCountdown.TextAlign = ContentAlignment.MiddleCenter;
		this.lblCountdown.MouseDown += this.m_pnlTitle_MouseDown;
		this.panelBottom.BackColor = Color.FromArgb(0, 122, 204);
		this.panelBottom.Dock = DockStyle.Bottom;
		this.panelBottom.Location = new Point(0, 93);
		this.panelBottom.Name = "panelBottom";
		this.panelBottom.Size = new Size(358, 5);
		this.panelBottom.TabIndex = 3;
		this.panelBottom.MouseDown += this.m_pnlTitle_MouseDown;
		this.lblTitle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
		this.lblTitle.AutoSize = true;
		this.lblTitle.BackColor = Color.White;
		this.lblTitle.Font = new Font(FontFamily.GenericSansSerif, 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.lblTitle.ForeColor = Color.DarkRed;
		this.lblTitle.Location = new Point(12, 45);
		this.lblTitle.MaximumSize = new Size(540, 0);
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.Size = new Size(60, 16);
		this.lblTitle.TabIndex = 1;
		this.lblTitle.Text = string.Empty;
		this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
		this.lblTitle.MouseDown += this.m_pnlTitle_MouseDown;
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(360, 100);
		this.Controls.Add(this.panelMain);
		this.FormBorderStyle = FormBorderStyle.None;
		this.Name = "CountdownForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = string.Empty;
		this.Shown += this.instance_Shown;
		this.panelMain.ResumeLayout(false);
		this.panelMain.PerformLayout();
		this.ResumeLayout(false);
	}

	private int remainingTime;

	private bool flag;

	private IContainer components;

	private Panel panelMain;

	private Label lblCountdown;

	private Label lblTitle;

	private Button btnClose;

	private Panel panelBottom;
}
