using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

internal sealed class SelmeTroAboutForm : Form
{
	public SelmeTroAboutForm()
	{
		InitializeComponent();
		// This has to run after InitializeComponent, which creates the labels being assigned.
		labelVersion.Text = Copyright();
		linkLabelWebsite.Text = Company();
		labelProductName.Text += Version();
	}

	public string Version()
	{
		return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
	}
	public string Copyright()
	{
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
		if (attributes.Length == 0) { return ""; } else { return ((AssemblyCopyrightAttribute)attributes[0]).Copyright; }
	}
	public string Company()
	{
		object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
		if (attributes.Length == 0) { return ""; } else { return ((AssemblyCompanyAttribute)attributes[0]).Company; }
	}

	private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Uses the link's current text, which the constructor replaced with the company value.
		Process.Start((sender as Control).Text);
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) { components.Dispose(); }
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		panelBox = new Panel();
		labelProductName = new Label();
		linkLabelWebsite = new LinkLabel();
		buttonOK = new Button();
		labelVersion = new Label();
		panelBox.SuspendLayout();
		SuspendLayout();
		panelBox.BorderStyle = BorderStyle.FixedSingle;
		panelBox.Controls.Add(labelProductName);
		panelBox.Controls.Add(linkLabelWebsite);
		panelBox.Controls.Add(buttonOK);
		panelBox.Controls.Add(labelVersion);
		panelBox.Dock = DockStyle.Fill;
		panelBox.Location = new Point(0, 0);
		panelBox.Name = "panelBox";
		panelBox.Size = new Size(538, 381);
		panelBox.TabIndex = 0;
		labelProductName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
		labelProductName.BackColor = Color.FromArgb(0, 127, 128);
		labelProductName.Font = new Font("Segoe UI", 24F, FontStyle.Regular, GraphicsUnit.Point, 0);
		labelProductName.ForeColor = Color.White;
		labelProductName.Location = new Point(0, 0);
		labelProductName.Margin = new Padding(0, 0, 0, 0);
		labelProductName.Name = "labelProductName";
		labelProductName.Padding = new Padding(0, 0, 0, 27);
		labelProductName.Size = new Size(593, 364);
		labelProductName.TabIndex = 0x30;
		labelProductName.Text = "SQL Server Management Studio\r\nTools Pack";
		labelProductName.TextAlign = ContentAlignment.BottomCenter;
		linkLabelWebsite.ActiveLinkColor = Color.FromArgb(0, 127, 128);
		linkLabelWebsite.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
		linkLabelWebsite.AutoSize = true;
		linkLabelWebsite.BackColor = SystemColors.Control;
		linkLabelWebsite.DisabledLinkColor = Color.FromArgb(0, 127, 128);
		linkLabelWebsite.Font = new Font("Segoe UI", 19F, FontStyle.Regular, GraphicsUnit.Point, 0);
		linkLabelWebsite.ForeColor = Color.FromArgb(0, 127, 128);
		linkLabelWebsite.LinkColor = Color.FromArgb(0, 127, 128);
		linkLabelWebsite.Location = new Point(22, 333);
		linkLabelWebsite.Margin = new Padding(44, 0, 8, 0);
		linkLabelWebsite.Name = "linkLabelWebsite";
		linkLabelWebsite.Size = new Size(169, 76);
		linkLabelWebsite.TabIndex = 0x2b;
		linkLabelWebsite.TabStop = true;
		linkLabelWebsite.Text = "https://productpage.example";
		linkLabelWebsite.TextAlign = ContentAlignment.MiddleCenter;
		linkLabelWebsite.VisitedLinkColor = Color.FromArgb(0, 127, 128);
		linkLabelWebsite.LinkClicked += linkLabel_LinkClicked;
		buttonOK.Anchor = AnchorStyles.Bottom;
		buttonOK.BackColor = SystemColors.Control;
		buttonOK.DialogResult = DialogResult.OK;
		buttonOK.FlatAppearance.BorderColor = Color.Black;
		buttonOK.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
		buttonOK.ForeColor = SystemColors.ControlText;
		buttonOK.Location = new Point(123, 40);
		buttonOK.Margin = new Padding(1);
		buttonOK.Name = "buttonOK";
		buttonOK.Size = new Size(58, 63);
		buttonOK.TabIndex = 0;
		buttonOK.Text = "&OK";
		buttonOK.UseVisualStyleBackColor = false;
		labelVersion.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
		labelVersion.AutoSize = true;
		labelVersion.Font = new Font("Segoe UI", 19F, FontStyle.Regular, GraphicsUnit.Point, 0);
		labelVersion.Location = new Point(22, 170);
		labelVersion.Margin = new Padding(44, 0, 8, 0);
		labelVersion.Name = "labelVersion";
		labelVersion.Size = new Size(342, 76);
		labelVersion.TabIndex = 0x3d;
		labelVersion.Text = "Version";
		labelVersion.TextAlign = ContentAlignment.MiddleCenter;
		AcceptButton = buttonOK;
		AutoScaleDimensions = new SizeF(7F, 15F);
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.Control;
		CancelButton = buttonOK;
		ClientSize = new Size(538, 381);
		Controls.Add(panelBox);
		FormBorderStyle = FormBorderStyle.None;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "AboutForm";
		ShowIcon = false;
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterScreen;
		Text = "About SQL Server Management Studio Tools Pack";
		panelBox.ResumeLayout(false);
		panelBox.PerformLayout();
		ResumeLayout(false);
	}
	private IContainer components;
	private Panel panelBox;
	private LinkLabel linkLabelWebsite;
	private Button buttonOK;
	private Label labelProductName;
	private Label labelVersion;
}
