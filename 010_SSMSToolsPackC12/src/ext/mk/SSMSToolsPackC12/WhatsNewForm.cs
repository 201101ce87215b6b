/*
 * Shows a borderless, topmost dialog listing link notices built from a static page list that the
 * static constructor fills with two string-table entries. The instance constructor sizes the form
 * from its fixed parts, then stacks one notice per page and grows the height with each. Mouse
 * presses on the panels and title go to one shared handler. OK may write the assembly version to
 * the general settings, then closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SSMSToolsPackFeatures.General;

public class WhatsNewForm : System.Windows.Forms.Form {
	private class PageItem {
		public string Title;

		public string Subtitle;

		public string Link;

		public PageItem() {
			this.Title = "";
			this.Subtitle = "";
			this.Link = "";
		}
	}
	/// <summary>
	/// Shared by all instances and filled once by the static constructor, so every form lists the
	/// same pages.
	/// </summary>
	private static List<PageItem> pages;

	private System.ComponentModel.IContainer components;

	private Panel pnlMain;

	private Panel pnlBottom;

	private System.Windows.Forms.Button btnOK;

	private System.Windows.Forms.CheckBox chkDontShow;

	private Label lblTitle;

	private System.Windows.Forms.Panel pnlItems;

	private Panel pnlButtons;

	public WhatsNewForm()
	{
		this.InitializeComponent();
		// The base height counts only the title, buttons and bottom strip; AddPage adds each
		// notice's height, then a final looked-up margin is added.
		this.Height = this.lblTitle.Height + this.pnlButtons.Height + WhatsNewForm.pnlBottomHeight(this);
		foreach (PageItem page in WhatsNewForm.pages)
		{
			this.AddPage(page.Title, page.Subtitle, page.Link);
		}
		this.Height += ConstantLookup.GetInt(41);
	}

	private static int pnlBottomHeight(WhatsNewForm form)
	{
		return form.pnlBottom.Height;
	}

	private void AddPage(string title, string subtitle, string link)
	{
		C12LinkNoticeControl notice = new C12LinkNoticeControl(title, link, subtitle);
		// Takes the last notice already placed so the new one starts at its bottom edge; the first
		// notice goes at the top-left.
		C12LinkNoticeControl last = this.pnlItems.Controls.OfType<C12LinkNoticeControl>().LastOrDefault<C12LinkNoticeControl>();
		if (last == null) {
			notice.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
		}
		else {
			notice.Location = new Point(ConstantLookup.GetInt(0), last.Bottom);
		}
		this.pnlItems.Controls.Add(notice);
		this.Height += notice.Height;
	}

	private void Panel_MouseDown(object sender, MouseEventArgs e)
	{
		// Only the button matching the looked-up constant passes this form's window handle to
		// OperatorPair.c.
		if ((int)e.Button == ConstantLookup.GetInt(211)) {
			OperatorPair.e();
			OperatorPair.c(this.Handle, ConstantLookup.GetInt(141), ConstantLookup.GetInt(4), ConstantLookup.GetInt(0));
		}
	}

	private void BtnOK_Click(object sender, EventArgs e)
	{
		// The settings write runs only while the checkbox is clear; the form closes in every case.
		if (!this.chkDontShow.Checked) {
			GeneralSettings.Default().WhatsNewLastShownVersion = this.GetType().Assembly.GetName().Version.ToString();
			GeneralSettings.Default().Save();
		}
		this.Close();
	}

	static WhatsNewForm()
	{
		WhatsNewForm.pages = new List<PageItem>();
		PageItem first = new PageItem {
			Title = StringTable.fi(58246),
			Subtitle = StringTable.fi(58279),
			Link = StringTable.fi(58191)
		};
		WhatsNewForm.pages.Add(first);
		PageItem second = new PageItem {
			Title = StringTable.fi(58161),
			Subtitle = StringTable.fi(72911),
			Link = StringTable.fi(72948)
		};
		WhatsNewForm.pages.Add(second);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.pnlMain = new Panel();
		this.pnlItems = new Panel();
		this.pnlButtons = new Panel();
		this.btnOK = new Button();
		this.chkDontShow = new CheckBox();
		this.lblTitle = new Label();
		this.pnlBottom = new Panel();
		this.pnlMain.SuspendLayout();
		this.pnlButtons.SuspendLayout();
		this.SuspendLayout();
		this.pnlMain.BorderStyle = (BorderStyle)ConstantLookup.GetInt(1);
		this.pnlMain.Controls.Add(this.pnlItems);
		this.pnlMain.Controls.Add(this.pnlButtons);
		this.pnlMain.Controls.Add(this.lblTitle);
		this.pnlMain.Controls.Add(this.pnlBottom);
		this.pnlMain.Dock = (DockStyle)ConstantLookup.GetInt(22);
		this.pnlMain.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
		this.pnlMain.Name = "pnlMain";
		this.pnlMain.Size = new Size(ConstantLookup.GetInt(390), ConstantLookup.GetInt(545));
		this.pnlMain.TabIndex = ConstantLookup.GetInt(287);
		this.pnlItems.AutoScroll = ConstantLookup.GetInt(1) != 0;
		this.pnlItems.Dock = (DockStyle)ConstantLookup.GetInt(22);
		this.pnlItems.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(130));
		this.pnlItems.Name = "panel1";
		this.pnlItems.Size = new Size(ConstantLookup.GetInt(109), ConstantLookup.GetInt(166));
		this.pnlItems.TabIndex = ConstantLookup.GetInt(114);
		this.pnlItems.MouseDown += new MouseEventHandler(this.Panel_MouseDown);
		this.pnlButtons.Controls.Add(this.btnOK);
		this.pnlButtons.Controls.Add(this.chkDontShow);
		this.pnlButtons.Dock = (DockStyle)ConstantLookup.GetInt(4);
		this.pnlButtons.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(329));
		this.pnlButtons.Name = "pnlButtons";
		this.pnlButtons.Size = new Size(ConstantLookup.GetInt(109), ConstantLookup.GetInt(258));
		this.pnlButtons.TabIndex = ConstantLookup.GetInt(141);
		this.pnlButtons.MouseDown += new MouseEventHandler(this.Panel_MouseDown);
		this.btnOK.Anchor = (AnchorStyles)ConstantLookup.GetInt(32);
		this.btnOK.DialogResult = (DialogResult)ConstantLookup.GetInt(4);
		this.btnOK.Location = new Point(ConstantLookup.GetInt(78), ConstantLookup.GetInt(30));
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new Size(ConstantLookup.GetInt(83), ConstantLookup.GetInt(58));
		this.btnOK.TabIndex = ConstantLookup.GetInt(0);
		this.btnOK.Text = "OK";
		this.btnOK.UseVisualStyleBackColor = ConstantLookup.GetInt(1) != 0;
		this.btnOK.Click += new EventHandler(this.BtnOK_Click);
		this.chkDontShow.Anchor = (AnchorStyles)ConstantLookup.GetInt(41);
		this.chkDontShow.Location = new Point(ConstantLookup.GetInt(47), ConstantLookup.GetInt(30));
		this.chkDontShow.Name = "chkDontShow";
		this.chkDontShow.Size = new Size(ConstantLookup.GetInt(37), ConstantLookup.GetInt(58));
		this.chkDontShow.TabIndex = ConstantLookup.GetInt(22);
		this.chkDontShow.Text = "Don't show this again";
		this.chkDontShow.UseVisualStyleBackColor = ConstantLookup.GetInt(1) != 0;
		this.lblTitle.BackColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
		this.lblTitle.Dock = (DockStyle)ConstantLookup.GetInt(1);
		this.lblTitle.Font = new Font(StringTable.fi(72759), ConstantLookup.GetFloat(23), (FontStyle)ConstantLookup.GetInt(0), (GraphicsUnit)ConstantLookup.GetInt(8), (byte)ConstantLookup.GetInt(57));
		this.lblTitle.ForeColor = Color.White;
		this.lblTitle.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
		this.lblTitle.Margin = new Padding(ConstantLookup.GetInt(0));
		this.lblTitle.Name = "lblTitle";
		this.lblTitle.Size = new Size(ConstantLookup.GetInt(109), ConstantLookup.GetInt(130));
		this.lblTitle.TabIndex = ConstantLookup.GetInt(35);
		this.lblTitle.Text = StringTable.fi(73173);
		this.lblTitle.TextAlign = (ContentAlignment)ConstantLookup.GetInt(40);
		this.lblTitle.MouseDown += new MouseEventHandler(this.Panel_MouseDown);
		this.pnlBottom.BackColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
		this.pnlBottom.Dock = (DockStyle)ConstantLookup.GetInt(4);
		this.pnlBottom.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(159));
		this.pnlBottom.Margin = new Padding(ConstantLookup.GetInt(4));
		this.pnlBottom.Name = "panel2";
		this.pnlBottom.Size = new Size(ConstantLookup.GetInt(109), ConstantLookup.GetInt(22));
		this.pnlBottom.TabIndex = ConstantLookup.GetInt(287);
		this.pnlBottom.MouseDown += new MouseEventHandler(this.Panel_MouseDown);
		this.AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
		this.AutoScaleMode = (AutoScaleMode)ConstantLookup.GetInt(1);
		this.CancelButton = this.btnOK;
		this.ClientSize = new Size(ConstantLookup.GetInt(390), ConstantLookup.GetInt(545));
		this.Controls.Add(this.pnlMain);
		this.DoubleBuffered = ConstantLookup.GetInt(1) != 0;
		this.FormBorderStyle = (FormBorderStyle)ConstantLookup.GetInt(0);
		this.MaximizeBox = ConstantLookup.GetInt(0) != 0;
		this.MinimizeBox = ConstantLookup.GetInt(0) != 0;
		this.Name = StringTable.fi(73204);
		this.ShowIcon = ConstantLookup.GetInt(0) != 0;
		this.ShowInTaskbar = ConstantLookup.GetInt(0) != 0;
		this.StartPosition = (FormStartPosition)ConstantLookup.GetInt(0);
		this.Text = StringTable.fi(73204);
		this.TopMost = ConstantLookup.GetInt(1) != 0;
		this.pnlMain.ResumeLayout(ConstantLookup.GetInt(0) != 0);
		this.pnlButtons.ResumeLayout(ConstantLookup.GetInt(0) != 0);
		this.ResumeLayout(ConstantLookup.GetInt(0) != 0);
	}
}
