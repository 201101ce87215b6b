/*
 * Shows a borderless, always-on-top license dialog whose buttons hand work to a single
 * LicenseChecker and report the outcome in a read-only message box. The trial, store-import and
 * license-entry handlers each reset the message font, call one checker method, and on an exception
 * build a multi-line error text from the exception message and checker state. Presses on the panel
 * and most labels go to a shared drag handler. The close button saves the startup preference
 * through the LicensingSettings singleton.
 */
using SSMSToolsPackFeatures.Licensing;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed partial class LicensingForm : Form
{
	/// <summary>
	/// One checker per form, shared by all three request handlers; its installPath and
	/// useLocalSource are also read when composing error text.
	/// </summary>
	private LicenseChecker licenseChecker = new LicenseChecker();

	/// <summary>
	/// Font applied to the message box at the start of each request, undoing the smaller 8.25-point
	/// font that a previous success set.
	/// </summary>
	private Font messageFont;

	private IContainer components;

	private Panel panelMain;

	private Label labelEmail;

	private Label labelTitle;

	private Button buttonGetLicense;

	private Button buttonTry;

	private CheckBox checkBoxShow;

	private Label labelHelp;

	private Button buttonExit;

	private TextBox textBoxErrors;

	private Panel panelLicense;

	private TextBox textBoxLicense;

	private Button buttonLicense;

	private Label labelReceived;

	private Label labelProblem;

	private Label labelNowYouCan;

	private void OnDragMouseDown(object sender, MouseEventArgs e)
	{
		// Only left-button presses trigger the calls; right and middle clicks on the panel or
		// labels do nothing.
		if (e.Button == MouseButtons.Left)
		{
			OperatorPair.e();
			OperatorPair.c(base.Handle, 161, 2, 0);
		}
	}

	/// <summary>
	/// The exit button carries a Cancel dialog result, so a modal showing of the form ends after
	/// this handler has stored the setting.
	/// </summary>
	private void OnExitClick(object sender, EventArgs e)
	{
		LicensingSettings.GetInstance().ShowAtStartup = (this.checkBoxShow.Checked ? false : true);
		// Persists the value just assigned; without Save the change lives only in the in-memory
		// singleton.
		LicensingSettings.GetInstance().Save();
	}

	private void OnTrialClick(object sender, EventArgs e)
	{
		this.textBoxErrors.Font = this.messageFont;
		try
		{
			// Nothing is written to the message box on success, so text from an earlier attempt
			// stays visible.
			this.licenseChecker.First();
		}
		catch (Exception ex)
		{
			this.textBoxErrors.Text = "Request FAILED with the following error:" + Environment.NewLine;
			// Unlike the import path, this error text omits the machine id.
			this.textBoxErrors.Text += "The trial request could not be completed.";
			TextBox textBox = this.textBoxErrors;
			textBox.Text = textBox.Text + Environment.NewLine + Environment.NewLine + "This is happening likely because we are not able to connect to the licensing server or you are behind a web proxy. Please send the following [Request Error] messages for more help:";
			TextBox textBox2 = this.textBoxErrors;
			textBox2.Text = textBox2.Text + Environment.NewLine + ex.Message;
		}
	}

	private void OnGetLicenseClick(object sender, EventArgs e)
	{
		this.textBoxErrors.Font = this.messageFont;
		try
		{
			this.licenseChecker.ImportFromStore();
			// Success switches to a smaller font; the next request restores messageFont first.
			this.textBoxErrors.Font = new Font(this.textBoxErrors.Font.FontFamily, 8.25f);
			this.textBoxErrors.Text = "Request succeeded." + Environment.NewLine + "Your license has been updated.";
		}
		catch (Exception ex)
		{
			this.textBoxErrors.Text = "Request FAILED with the following error:" + Environment.NewLine;
			this.textBoxErrors.Text += "Your machine id=" + this.licenseChecker.installPath;
			TextBox textBox = this.textBoxErrors;
			textBox.Text = textBox.Text + Environment.NewLine + Environment.NewLine + "This is happening likely because we are not able to connect to the licensing server or you are behind a web proxy. Please send the following [Request Error] messages for more help:";
			TextBox textBox2 = this.textBoxErrors;
			textBox2.Text = textBox2.Text + Environment.NewLine + ex.Message;
		}
	}

	private void OnCheckLicenseClick(object sender, EventArgs e)
	{
		this.textBoxErrors.Font = this.messageFont;
		// The text must parse as a Guid before any import is tried, so malformed input never
		// reaches the checker; the parsed value is discarded and the raw text is passed on.
		if (!Guid.TryParse(this.textBoxLicense.Text, out var result))
		{
			this.textBoxErrors.Text = "Request FAILED, license is malformed:" + Environment.NewLine + "Please copy and paste again the licenses you've received via email (or file). If you want auto detection contact us.";
			return;
		}
		try
		{
			this.licenseChecker.ImportLicense(this.textBoxLicense.Text);
			this.textBoxErrors.Font = new Font(this.textBoxErrors.Font.FontFamily, 8.25f);
			this.textBoxErrors.Text = "License check succeeded." + Environment.NewLine + "Your license is now active." + Environment.NewLine + Environment.NewLine + "Please restart the application to apply it." + Environment.NewLine + "Thank you!";
		}
		catch (Exception ex)
		{
			this.textBoxErrors.Text = "Request FAILED with the following error:" + Environment.NewLine;
			// Both branches append the entered license and machine id; only the label wording
			// differs with the checker's source flag.
			if (this.licenseChecker.useLocalSource)
			{
				TextBox textBox = this.textBoxErrors;
				textBox.Text = textBox.Text + Environment.NewLine + "Your license: " + this.textBoxLicense.Text + Environment.NewLine + "Your machine id: " + this.licenseChecker.installPath;
			}
			else
			{
				TextBox textBox2 = this.textBoxErrors;
				textBox2.Text = textBox2.Text + Environment.NewLine + "The license you entered: " + this.textBoxLicense.Text + Environment.NewLine + "Your machine id: " + this.licenseChecker.installPath;
			}
			TextBox textBox3 = this.textBoxErrors;
			textBox3.Text = textBox3.Text + Environment.NewLine + Environment.NewLine + "This is happening likely because:";
			TextBox textBox4 = this.textBoxErrors;
			textBox4.Text = textBox4.Text + Environment.NewLine + ex.Message;
			TextBox textBox5 = this.textBoxErrors;
			textBox5.Text = textBox5.Text + Environment.NewLine + "Please contact us for more help.";
		}
	}

	protected override void Dispose(bool disposing)
	{
		// Disposes child components only on an explicit Dispose, not on finalization, then lets
		// the base Form release its own resources.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.panelMain = new global::System.Windows.Forms.Panel();
		this.labelEmail = new global::System.Windows.Forms.Label();
		this.labelTitle = new global::System.Windows.Forms.Label();
		this.buttonGetLicense = new global::System.Windows.Forms.Button();
		this.buttonTry = new global::System.Windows.Forms.Button();
		this.checkBoxShow = new global::System.Windows.Forms.CheckBox();
		this.labelHelp = new global::System.Windows.Forms.Label();
		this.buttonExit = new global::System.Windows.Forms.Button();
		this.textBoxErrors = new global::System.Windows.Forms.TextBox();
		this.panelLicense = new global::System.Windows.Forms.Panel();
		this.textBoxLicense = new global::System.Windows.Forms.TextBox();
		this.buttonLicense = new global::System.Windows.Forms.Button();
		this.labelReceived = new global::System.Windows.Forms.Label();
		this.labelProblem = new global::System.Windows.Forms.Label();
		this.labelNowYouCan = new global::System.Windows.Forms.Label();
		this.panelMain.SuspendLayout();
		this.panelLicense.SuspendLayout();
		base.SuspendLayout();
		this.panelMain.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelMain.Controls.Add(this.labelEmail);
		this.panelMain.Controls.Add(this.labelTitle);
		this.panelMain.Controls.Add(this.buttonGetLicense);
		this.panelMain.Controls.Add(this.buttonTry);
		this.panelMain.Controls.Add(this.checkBoxShow);
		this.panelMain.Controls.Add(this.labelHelp);
		this.panelMain.Controls.Add(this.buttonExit);
		this.panelMain.Controls.Add(this.textBoxErrors);
		this.panelMain.Controls.Add(this.panelLicense);
		this.panelMain.Controls.Add(this.buttonLicense);
		this.panelMain.Controls.Add(this.labelReceived);
		this.panelMain.Controls.Add(this.labelProblem);
		this.panelMain.Controls.Add(this.labelNowYouCan);
		this.panelMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.panelMain.Location = new global::System.Drawing.Point(0, 0);
		this.panelMain.Name = "panel1";
		this.panelMain.Size = new global::System.Drawing.Size(460, 31);
		this.panelMain.TabIndex = 213;
		this.panelMain.MouseDown += new global::System.Windows.Forms.MouseEventHandler(OnDragMouseDown);
		this.labelEmail.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
		this.labelEmail.AutoSize = true;
		this.labelEmail.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
		this.labelEmail.ForeColor = global::System.Drawing.SystemColors.ControlText;
		this.labelEmail.Location = new global::System.Drawing.Point(19, 461);
		this.labelEmail.Name = "label7";
		this.labelEmail.Size = new global::System.Drawing.Size(116, 28);
		this.labelEmail.TabIndex = 161;
		this.labelEmail.Text = "support@mail.example";
		this.labelEmail.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
		this.labelEmail.Visible = false;
		this.labelTitle.BackColor = global::System.Drawing.Color.FromArgb(0, 124, 125);
		this.labelTitle.Dock = global::System.Windows.Forms.DockStyle.Top;
		this.labelTitle.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 22f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.labelTitle.ForeColor = global::System.Drawing.Color.White;
		this.labelTitle.Location = new global::System.Drawing.Point(0, 0);
		this.labelTitle.Name = "label4";
		this.labelTitle.Size = new global::System.Drawing.Size(462, 372);
		this.labelTitle.TabIndex = 38;
		this.labelTitle.Text = "dd";
		this.labelTitle.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
		this.labelTitle.MouseDown += new global::System.Windows.Forms.MouseEventHandler(OnDragMouseDown);
		this.buttonGetLicense.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
		this.buttonGetLicense.BackColor = global::System.Drawing.SystemColors.Control;
		this.buttonGetLicense.FlatAppearance.BorderColor = global::System.Drawing.Color.Black;
		this.buttonGetLicense.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
		this.buttonGetLicense.ForeColor = global::System.Drawing.SystemColors.ControlText;
		this.buttonGetLicense.Location = new global::System.Drawing.Point(309, 95);
		this.buttonGetLicense.Margin = new global::System.Windows.Forms.Padding(2);
		this.buttonGetLicense.Name = "buttonGetLicense";
		this.buttonGetLicense.Size = new global::System.Drawing.Size(337, 269);
		this.buttonGetLicense.TabIndex = 3;
		this.buttonGetLicense.Text = "Try to get a new license (or try a license change)";
		this.buttonGetLicense.UseVisualStyleBackColor = false;
		this.buttonGetLicense.Click += new global::System.EventHandler(OnGetLicenseClick);
		this.buttonTry.BackColor = global::System.Drawing.Color.FromArgb(0, 124, 125);
		this.buttonTry.FlatAppearance.BorderColor = global::System.Drawing.Color.Black;
		this.buttonTry.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
		this.buttonTry.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, global::System.Drawing.FontStyle.Bold | global::System.Drawing.FontStyle.Italic, global::System.Drawing.GraphicsUnit.Point, 0);
		this.buttonTry.ForeColor = global::System.Drawing.Color.White;
		this.buttonTry.Location = new global::System.Drawing.Point(60, 98);
		this.buttonTry.Margin = new global::System.Windows.Forms.Padding(2);
		this.buttonTry.Name = "buttonTry";
		this.buttonTry.Size = new global::System.Drawing.Size(337, 63);
		this.buttonTry.TabIndex = 0;
		this.buttonTry.Text = "Start 15 Days Corporate Edition Trial";
		this.buttonTry.UseVisualStyleBackColor = false;
		this.buttonTry.Click += new global::System.EventHandler(OnTrialClick);
		this.checkBoxShow.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
		this.checkBoxShow.AutoSize = true;
		this.checkBoxShow.Location = new global::System.Drawing.Point(413, 29);
		this.checkBoxShow.Name = "checkBoxShow";
		this.checkBoxShow.Size = new global::System.Drawing.Size(154, 73);
		this.checkBoxShow.TabIndex = 5;
		this.checkBoxShow.Text = "Show this at startup";
		this.checkBoxShow.UseVisualStyleBackColor = true;
		this.labelHelp.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
		this.labelHelp.AutoSize = true;
		this.labelHelp.Location = new global::System.Drawing.Point(53, 29);
		this.labelHelp.Name = "label6";
		this.labelHelp.Size = new global::System.Drawing.Size(274, 28);
		this.labelHelp.TabIndex = 213;
		this.labelHelp.Text = "Get some help:";
		this.labelHelp.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
		this.labelHelp.MouseDown += new global::System.Windows.Forms.MouseEventHandler(OnDragMouseDown);
		this.buttonExit.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
		this.buttonExit.BackColor = global::System.Drawing.SystemColors.Control;
		this.buttonExit.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
		this.buttonExit.FlatAppearance.BorderColor = global::System.Drawing.Color.Black;
		this.buttonExit.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.buttonExit.ForeColor = global::System.Drawing.SystemColors.ControlText;
		this.buttonExit.Location = new global::System.Drawing.Point(463, 464);
		this.buttonExit.Margin = new global::System.Windows.Forms.Padding(2);
		this.buttonExit.Name = "BtnExit";
		this.buttonExit.Size = new global::System.Drawing.Size(55, 60);
		this.buttonExit.TabIndex = 6;
		this.buttonExit.Text = "x";
		this.buttonExit.UseVisualStyleBackColor = false;
		this.buttonExit.Click += new global::System.EventHandler(OnExitClick);
		this.textBoxErrors.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
		this.textBoxErrors.BackColor = global::System.Drawing.SystemColors.Window;
		this.textBoxErrors.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBoxErrors.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 13.5f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.textBoxErrors.ForeColor = global::System.Drawing.Color.DarkRed;
		this.textBoxErrors.Location = new global::System.Drawing.Point(413, 381);
		this.textBoxErrors.Multiline = true;
		this.textBoxErrors.Name = "tbErrors";
		this.textBoxErrors.ReadOnly = true;
		this.textBoxErrors.Size = new global::System.Drawing.Size(335, 256);
		this.textBoxErrors.TabIndex = 4;
		this.panelLicense.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
		this.panelLicense.BackColor = global::System.Drawing.Color.White;
		this.panelLicense.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
		this.panelLicense.Controls.Add(this.textBoxLicense);
		this.panelLicense.Location = new global::System.Drawing.Point(60, 465);
		this.panelLicense.Name = "panel3";
		this.panelLicense.Size = new global::System.Drawing.Size(164, 53);
		this.panelLicense.TabIndex = 154;
		this.textBoxLicense.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
		this.textBoxLicense.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.textBoxLicense.ForeColor = global::System.Drawing.SystemColors.ControlText;
		this.textBoxLicense.Location = new global::System.Drawing.Point(3, 3);
		this.textBoxLicense.Name = "txtLic";
		this.textBoxLicense.Size = new global::System.Drawing.Size(118, 28);
		this.textBoxLicense.TabIndex = 2;
		this.textBoxLicense.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
		this.buttonLicense.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
		this.buttonLicense.BackColor = global::System.Drawing.SystemColors.Control;
		this.buttonLicense.FlatAppearance.BorderColor = global::System.Drawing.Color.Black;
		this.buttonLicense.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
		this.buttonLicense.ForeColor = global::System.Drawing.SystemColors.ControlText;
		this.buttonLicense.Location = new global::System.Drawing.Point(84, 246);
		this.buttonLicense.Margin = new global::System.Windows.Forms.Padding(2);
		this.buttonLicense.Name = "buttonLicense";
		this.buttonLicense.Size = new global::System.Drawing.Size(451, 63);
		this.buttonLicense.TabIndex = 1;
		this.buttonLicense.Text = "Check my license!";
		this.buttonLicense.UseVisualStyleBackColor = false;
		this.buttonLicense.Click += new global::System.EventHandler(OnCheckLicenseClick);
		this.labelReceived.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom;
		this.labelReceived.Location = new global::System.Drawing.Point(287, 466);
		this.labelReceived.Name = "label8";
		this.labelReceived.Size = new global::System.Drawing.Size(451, 262);
		this.labelReceived.TabIndex = 148;
		this.labelReceived.Text = "I have received this:";
		this.labelReceived.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
		this.labelReceived.MouseDown += new global::System.Windows.Forms.MouseEventHandler(OnDragMouseDown);
		this.labelProblem.Location = new global::System.Drawing.Point(35, 163);
		this.labelProblem.Name = "label1";
		this.labelProblem.Size = new global::System.Drawing.Size(103, 262);
		this.labelProblem.TabIndex = 144;
		this.labelProblem.Text = "Problem? Get help!";
		this.labelProblem.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
		this.labelProblem.MouseDown += new global::System.Windows.Forms.MouseEventHandler(OnDragMouseDown);
		this.labelNowYouCan.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
		this.labelNowYouCan.Location = new global::System.Drawing.Point(467, 163);
		this.labelNowYouCan.Name = "label2";
		this.labelNowYouCan.Size = new global::System.Drawing.Size(281, 262);
		this.labelNowYouCan.TabIndex = 146;
		this.labelNowYouCan.Text = "Now you can:";
		this.labelNowYouCan.TextAlign = global::System.Drawing.ContentAlignment.BottomCenter;
		this.labelNowYouCan.MouseDown += new global::System.Windows.Forms.MouseEventHandler(OnDragMouseDown);
		this.AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 15f);
		this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = global::System.Drawing.SystemColors.Control;
		base.CancelButton = this.buttonExit;
		base.ClientSize = new global::System.Drawing.Size(460, 31);
		base.Controls.Add(this.panelMain);
		base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "E747B7FC-0324-4213-A260-E8B7269AE8D4";
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "SSMS Tools Pack - License Management";
		base.TopMost = true;
		this.panelMain.ResumeLayout(false);
		this.panelMain.PerformLayout();
		this.panelLicense.ResumeLayout(false);
		this.panelLicense.PerformLayout();
		base.ResumeLayout(false);
	}
}
