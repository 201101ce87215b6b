/*
 * Shows a dialog for licensing SSMS Tools Pack, offering three paths: enter an activation key,
 * start a 30-day trial, or resubmit earlier data. Each button handler calls into Silent or the
 * LicenseGate field and catches any exception. The result, or the failure text with the exception
 * message, goes into the read-only output box. Closing the dialog saves the startup checkbox state
 * to the shared settings singleton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Licensing;

internal sealed partial class SelmeTroLicensingForm : Form
{
    /// <summary>
    /// Gate used by both resubmit handlers; these handlers call it but never assign it.
    /// </summary>
    private LicenseGate Session;
    private IContainer Components;
    private TabPage tabPage2;
    private CheckBox chkShowActivationAtStartup;
    private Panel pnlDemoActivate;
    private Button btnForceShowActivation;
    private Label lblDemoActivateText;
    private TextBox txtOutput;
    private Panel pnlActivate;
    private TextBox txtGuid;
    private Button btnActivate;
    private Button btnDemoActivate;
    private Button btnReSubmit;
    private Label lblLocalizedText;
    private Panel pnlBottom;
    private Panel pnlReSubmit;
    private Label lblReSubmitText;
    private Panel pnlReSubmitButton;
    private Panel pnlDemoActivateText;
    private Label lblDemoActivate;
    private DataGridView dgStatus;
    private Button btnClose;
    private Panel pnlDemoButton;
    private Label lblDemoActivation;
    private DataGridViewTextBoxColumn Item;
    private DataGridViewTextBoxColumn Value;

    /// <summary>
    /// The form's CancelButton is this button, so pressing Escape also runs this handler before
    /// DialogResult.OK closes the form, and the checkbox state is saved on either path.
    /// </summary>
    private void btnClose_Click(object sender, EventArgs e)
    {
        SelmeTroLicensingSettings.GetInstance().ShowAtStartup = chkShowActivationAtStartup.Checked;
        SelmeTroLicensingSettings.GetInstance().Save();
    }

    /// <summary>
    /// A failure shows the exception message, but a success writes nothing to the output box.
    /// </summary>
    private void btnReSubmit_Click(object sender, EventArgs e)
    {
        try
        {
            this.Session.First();
        }
        catch (Exception ex)
        {
            this.txtOutput.Text = "The data could not be submitted." + Environment.NewLine + "   " +
                                   Environment.NewLine + Environment.NewLine + "Details:" + Environment.NewLine + ex.Message;
        }
    }

    /// <summary>
    /// The success text is written only after Third returns, so a throw leaves just the exception
    /// message.
    /// </summary>
    private void btnForceShowActivation_Click(object sender, EventArgs e)
    {
        try
        {
            this.Session.Third();
            txtOutput.Text = "The data was re-submitted and we have a new License Key. Please check your email inbox." + Environment.NewLine + "If not present, please also check junk or spam folder.";
        }
        catch (Exception ex)
        {
            this.txtOutput.Text = ex.Message;
        }
    }

    private void btnActivate_Click(object sender, EventArgs e)
    {
        // Key text that does not parse as a GUID stops here, before Silent.Activate is called. The
        // raw textbox text, not the parsed value, is what gets passed on.
        if (!Guid.TryParse(txtGuid.Text, out Guid _))
        {
            this.txtOutput.Text = "The value you provided is not a valid GUID." + Environment.NewLine + "Please copy and paste the activation key from your \"SSMS Tools Pack License Key\" email message.";
            return;
        }

        try
        {
            Silent.Activate(this.txtGuid.Text);
            this.txtOutput.Text = "All done! SSMS Tools Pack is activated and you can continue to use it." + Environment.NewLine + "Restart Visual Studio / SSMS if the new status is not seen.";
        }
        catch (Exception ex)
        {
            this.txtOutput.Text = "Activation failed!" + Environment.NewLine + "The license key you entered could not activate SSMS Tools Pack. Please check and try again." + Environment.NewLine;
            // Only the wording differs between the two branches; both append the key that was
            // tried and Silent.MachineGuid.
            if (Silent.MachineIsVM)
            {
                this.txtOutput.Text = this.txtOutput.Text + "Activation key " + this.txtGuid.Text + " cannot be used on VM " + Silent.MachineGuid;
            }
            else
            {
                this.txtOutput.Text = this.txtOutput.Text + "Activation key " + this.txtGuid.Text + " cannot be used on physical machine " + Silent.MachineGuid;
            }

            this.txtOutput.Text = this.txtOutput.Text + Environment.NewLine + Environment.NewLine + "(If you think this is an error, re-submit the form on the \"Resubmit Data\" tab)";
            this.txtOutput.Text = this.txtOutput.Text + Environment.NewLine + ex.Message;
            this.txtOutput.Text = this.txtOutput.Text + Environment.NewLine + "License is invalid.";
        }
    }

    /// <summary>
    /// On failure the output includes Silent.MachineGuid as a reference code for the user to quote.
    /// </summary>
    private void btnDemoActivate_Click(object sender, EventArgs e)
    {
        try
        {
            Silent.ActivateDemo();
            this.txtOutput.Text = "SSMS Tools Pack is activated." + Environment.NewLine + "The demo period is 30 days.";
        }
        catch (Exception ex)
        {
            this.txtOutput.Text = "Activation could not be completed!" + Environment.NewLine;
            this.txtOutput.Text = this.txtOutput.Text + Environment.NewLine + ex.Message;
            this.txtOutput.Text = this.txtOutput.Text + "Please note your reference code: " + Silent.MachineGuid;
            this.txtOutput.Text = this.txtOutput.Text + Environment.NewLine + Environment.NewLine + "(If you think this is an error, re-submit the form on the \"Resubmit Data\" tab)";
        }
    }

    /// <summary>
    /// Clearing CurrentCell on load means the grid opens with no row shown as selected.
    /// </summary>
    private void LicensingForm_Load(object sender, EventArgs e)
    {
        this.dgStatus.CurrentCell = (DataGridViewCell)null;
    }

    protected override void Dispose(bool disposing)
    {
        // Components is disposed only when it is non-null and managed cleanup was requested.
        if (disposing && this.Components != null)
            this.Components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended on every container before its properties are set and resumed at the end,
    /// so anchors and sizes apply in one pass. The grid's BeginInit/EndInit pair brackets its
    /// column setup. Value has FillWeight 10 against Item's default of 100, so Item fills about
    /// 100/110 of the grid width.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
        tabPage2 = new TabPage();
        chkShowActivationAtStartup = new CheckBox();
        pnlDemoActivate = new Panel();
        lblDemoActivation = new Label();
        pnlReSubmit = new Panel();
        lblReSubmitText = new Label();
        btnDemoActivate = new Button();
        pnlDemoActivateText = new Panel();
        btnReSubmit = new Button();
        lblDemoActivate = new Label();
        txtOutput = new TextBox();
        dgStatus = new DataGridView();
        Item = new DataGridViewTextBoxColumn();
        Value = new DataGridViewTextBoxColumn();
        pnlBottom = new Panel();
        lblDemoActivateText = new Label();
        btnForceShowActivation = new Button();
        pnlReSubmitButton = new Panel();
        pnlActivate = new Panel();
        txtGuid = new TextBox();
        btnActivate = new Button();
        lblLocalizedText = new Label();
        btnClose = new Button();
        pnlDemoButton = new Panel();
        pnlDemoActivate.SuspendLayout();
        pnlReSubmit.SuspendLayout();
        pnlDemoActivateText.SuspendLayout();
        ((ISupportInitialize)dgStatus).BeginInit();
        pnlBottom.SuspendLayout();
        pnlReSubmitButton.SuspendLayout();
        pnlActivate.SuspendLayout();
        SuspendLayout();
        // 
        // tabPage2
        // 
        tabPage2.Location = new Point(4, 255);
        tabPage2.Name = "tabPage2";
        tabPage2.Padding = new Padding(3);
        tabPage2.Size = new Size(491, 567);
        tabPage2.TabIndex = 0;
        tabPage2.Text = "Resubmit Data";
        tabPage2.UseVisualStyleBackColor = true;
        // 
        // chkShowActivationAtStartup
        // 
        chkShowActivationAtStartup.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        chkShowActivationAtStartup.AutoSize = true;
        chkShowActivationAtStartup.Location = new Point(52, 329);
        chkShowActivationAtStartup.Name = "chkShowActivationAtStartup";
        chkShowActivationAtStartup.Size = new Size(36, 76);
        chkShowActivationAtStartup.TabIndex = 8;
        chkShowActivationAtStartup.Text = "Do not show this page at startup";
        chkShowActivationAtStartup.UseVisualStyleBackColor = true;
        // 
        // pnlDemoActivate
        // 
        pnlDemoActivate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        pnlDemoActivate.Controls.Add(lblDemoActivation);
        pnlDemoActivate.Controls.Add(pnlReSubmit);
        pnlDemoActivate.Controls.Add(pnlDemoActivateText);
        pnlDemoActivate.Controls.Add(txtOutput);
        pnlDemoActivate.Controls.Add(dgStatus);
        pnlDemoActivate.Controls.Add(pnlBottom);
        pnlDemoActivate.Controls.Add(pnlReSubmitButton);
        pnlDemoActivate.Location = new Point(52, 164);
        pnlDemoActivate.Name = "pnlDemoActivate";
        pnlDemoActivate.Size = new Size(583, 275);
        pnlDemoActivate.TabIndex = 235;
        // 
        // lblDemoActivation
        // 
        lblDemoActivation.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        lblDemoActivation.AutoSize = true;
        lblDemoActivation.Location = new Point(518, 110);
        lblDemoActivation.Name = "lblDemoActivation";
        lblDemoActivation.Size = new Size(57, 23);
        lblDemoActivation.TabIndex = 554;
        lblDemoActivation.Text = "xxxkkk";
        lblDemoActivation.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // pnlReSubmit
        // 
        pnlReSubmit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        pnlReSubmit.BackColor = SystemColors.Control;
        pnlReSubmit.Controls.Add(lblReSubmitText);
        pnlReSubmit.Controls.Add(btnDemoActivate);
        pnlReSubmit.Location = new Point(3, 151);
        pnlReSubmit.Name = "pnlReSubmit";
        pnlReSubmit.Size = new Size(596, 183);
        pnlReSubmit.TabIndex = 134;
        // 
        // lblReSubmitText
        // 
        lblReSubmitText.Location = new Point(3, 337);
        lblReSubmitText.Name = "lblReSubmitText";
        lblReSubmitText.Size = new Size(57, 23);
        lblReSubmitText.TabIndex = 570;
        lblReSubmitText.Text = "xxxkkk";
        lblReSubmitText.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // btnDemoActivate
        // 
        btnDemoActivate.BackColor = SystemColors.Control;
        btnDemoActivate.FlatAppearance.BorderColor = Color.Black;
        btnDemoActivate.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
        btnDemoActivate.ForeColor = SystemColors.ControlText;
        btnDemoActivate.Location = new Point(0, 0);
        btnDemoActivate.Margin = new Padding(2);
        btnDemoActivate.Name = "btnDemoActivate";
        btnDemoActivate.Size = new Size(486, 80);
        btnDemoActivate.TabIndex = 6;
        btnDemoActivate.Text = "&Just Try This Tool! (Try FREE for 30 Days!)";
        btnDemoActivate.UseVisualStyleBackColor = false;
        btnDemoActivate.Click += new EventHandler(this.btnDemoActivate_Click);
        // 
        // pnlDemoActivateText
        // 
        pnlDemoActivateText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        pnlDemoActivateText.BackColor = SystemColors.Control;
        pnlDemoActivateText.Controls.Add(btnReSubmit);
        pnlDemoActivateText.Controls.Add(lblDemoActivate);
        pnlDemoActivateText.Location = new Point(3, 470);
        pnlDemoActivateText.Name = "pnlDemoActivateText";
        pnlDemoActivateText.Size = new Size(596, 264);
        pnlDemoActivateText.TabIndex = 170;
        // 
        // btnReSubmit
        // 
        btnReSubmit.BackColor = Color.FromArgb(0, 127, 128);
        btnReSubmit.FlatAppearance.BorderColor = Color.Black;
        btnReSubmit.FlatStyle = FlatStyle.Flat;
        btnReSubmit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
        btnReSubmit.ForeColor = Color.White;
        btnReSubmit.Location = new Point(0, 0);
        btnReSubmit.Margin = new Padding(2);
        btnReSubmit.Name = "btnReSubmit";
        btnReSubmit.Size = new Size(486, 183);
        btnReSubmit.TabIndex = 5;
        btnReSubmit.Text = "&Resubmit the data I have previously Submitted";
        btnReSubmit.UseVisualStyleBackColor = false;
        btnReSubmit.Click += new EventHandler(this.btnReSubmit_Click);
        // 
        // lblDemoActivate
        // 
        lblDemoActivate.Location = new Point(3, 65);
        lblDemoActivate.Name = "lblDemoActivate";
        lblDemoActivate.Size = new Size(3, 264);
        lblDemoActivate.TabIndex = 391;
        lblDemoActivate.Text = "xxxkkk";
        lblDemoActivate.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // txtOutput
        // 
        txtOutput.Anchor = AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Left;
        txtOutput.BackColor = Color.White;
        txtOutput.BorderStyle = BorderStyle.FixedSingle;
        txtOutput.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        txtOutput.ForeColor = Color.DarkRed;
        txtOutput.Location = new Point(0, 1620);
        txtOutput.Multiline = true;
        txtOutput.Name = "txtOutput";
        txtOutput.ReadOnly = true;
        txtOutput.Size = new Size(467, 60);
        txtOutput.TabIndex = 7;
        // 
        // dgStatus
        // 
        dgStatus.AllowUserToAddRows = false;
        dgStatus.AllowUserToDeleteRows = false;
        dgStatus.AllowUserToResizeRows = false;
        dataGridViewCellStyle1.BackColor = Color.FromArgb(245, 245, 245);
        dataGridViewCellStyle1.ForeColor = Color.Black;
        dgStatus.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
        dgStatus.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dgStatus.BackgroundColor = Color.White;
        dgStatus.CellBorderStyle = DataGridViewCellBorderStyle.None;
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = SystemColors.Control;
        dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
        dgStatus.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
        dgStatus.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgStatus.ColumnHeadersVisible = false;
        dgStatus.Columns.AddRange(new DataGridViewColumn[] { Item, Value });
        dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = SystemColors.Window;
        dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
        dgStatus.DefaultCellStyle = dataGridViewCellStyle3;
        dgStatus.Location = new Point(0, 0);
        dgStatus.Name = "dgStatus";
        dgStatus.ReadOnly = true;
        dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle4.BackColor = SystemColors.Control;
        dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
        dgStatus.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
        dgStatus.RowHeadersVisible = false;
        dgStatus.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dgStatus.Size = new Size(514, 36);
        dgStatus.TabIndex = 1;
        // 
        // Item
        // 
        Item.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        Item.DefaultCellStyle = dataGridViewCellStyle5;
        Item.HeaderText = "Item";
        Item.Name = "Item";
        Item.ReadOnly = true;
        // 
        // Value
        // 
        Value.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        Value.DefaultCellStyle = dataGridViewCellStyle6;
        Value.FillWeight = 10f;
        Value.HeaderText = "Value";
        Value.Name = "Value";
        Value.ReadOnly = true;
        // 
        // pnlBottom
        // 
        pnlBottom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        pnlBottom.BackColor = SystemColors.Control;
        pnlBottom.Controls.Add(lblDemoActivateText);
        pnlBottom.Controls.Add(btnForceShowActivation);
        pnlBottom.Location = new Point(0, 0);
        pnlBottom.Name = "pnlBottom";
        pnlBottom.Size = new Size(583, 818);
        pnlBottom.TabIndex = 235;
        // 
        // lblDemoActivateText
        // 
        lblDemoActivateText.Location = new Point(3, 0);
        lblDemoActivateText.Name = "lblDemoActivateText";
        lblDemoActivateText.Size = new Size(3, 284);
        lblDemoActivateText.TabIndex = 391;
        lblDemoActivateText.Text = "xxxkkk";
        lblDemoActivateText.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // btnForceShowActivation
        // 
        btnForceShowActivation.BackColor = SystemColors.Control;
        btnForceShowActivation.FlatAppearance.BorderColor = Color.Black;
        btnForceShowActivation.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
        btnForceShowActivation.ForeColor = SystemColors.ControlText;
        btnForceShowActivation.Location = new Point(0, 0);
        btnForceShowActivation.Margin = new Padding(2);
        btnForceShowActivation.Name = "btnForceShowActivation";
        btnForceShowActivation.Size = new Size(486, 71);
        btnForceShowActivation.TabIndex = 2;
        btnForceShowActivation.Text = "&Resubmit!";
        btnForceShowActivation.UseVisualStyleBackColor = false;
        btnForceShowActivation.Click += new EventHandler(this.btnForceShowActivation_Click);
        // 
        // pnlReSubmitButton
        // 
        pnlReSubmitButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        pnlReSubmitButton.BackColor = SystemColors.Control;
        pnlReSubmitButton.Controls.Add(pnlActivate);
        pnlReSubmitButton.Controls.Add(btnActivate);
        pnlReSubmitButton.Controls.Add(lblLocalizedText);
        pnlReSubmitButton.Location = new Point(3, 389);
        pnlReSubmitButton.Name = "pnlReSubmitButton";
        pnlReSubmitButton.Size = new Size(596, 71);
        pnlReSubmitButton.TabIndex = 135;
        // 
        // pnlActivate
        // 
        pnlActivate.BackColor = Color.White;
        pnlActivate.BorderStyle = BorderStyle.FixedSingle;
        pnlActivate.Controls.Add(txtGuid);
        pnlActivate.Location = new Point(0, 80);
        pnlActivate.Name = "pnlActivate";
        pnlActivate.Size = new Size(486, 40);
        pnlActivate.TabIndex = 285;
        // 
        // txtGuid
        // 
        txtGuid.BorderStyle = BorderStyle.None;
        txtGuid.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        txtGuid.ForeColor = SystemColors.ControlText;
        txtGuid.Location = new Point(3, 3);
        txtGuid.Name = "txtGuid";
        txtGuid.Size = new Size(478, 31);
        txtGuid.TabIndex = 4;
        txtGuid.TextAlign = HorizontalAlignment.Center;
        // 
        // btnActivate
        // 
        btnActivate.BackColor = SystemColors.Control;
        btnActivate.FlatAppearance.BorderColor = Color.Black;
        btnActivate.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
        btnActivate.ForeColor = SystemColors.ControlText;
        btnActivate.Location = new Point(0, 0);
        btnActivate.Margin = new Padding(2);
        btnActivate.Name = "btnActivate";
        btnActivate.Size = new Size(486, 75);
        btnActivate.TabIndex = 3;
        btnActivate.Text = "Activate The Tool!";
        btnActivate.UseVisualStyleBackColor = false;
        btnActivate.Click += new EventHandler(this.btnActivate_Click);
        // 
        // lblLocalizedText
        // 
        lblLocalizedText.Location = new Point(3, 0);
        lblLocalizedText.Name = "lblLocalizedText";
        lblLocalizedText.Size = new Size(3, 19);
        lblLocalizedText.TabIndex = 554;
        lblLocalizedText.Text = "xxxkkk";
        lblLocalizedText.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // btnClose
        // 
        btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnClose.BackColor = SystemColors.Control;
        btnClose.DialogResult = DialogResult.OK;
        btnClose.FlatAppearance.BorderColor = Color.Black;
        btnClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        btnClose.ForeColor = SystemColors.ControlText;
        btnClose.Location = new Point(381, 12);
        btnClose.Margin = new Padding(2);
        btnClose.Name = "btnClose";
        btnClose.Size = new Size(94, 29);
        btnClose.TabIndex = 1;
        btnClose.Text = "&Close";
        btnClose.UseVisualStyleBackColor = false;
        btnClose.Click += new EventHandler(this.btnClose_Click);
        // 
        // pnlDemoButton
        // 
        pnlDemoButton.BackColor = Color.FromArgb(0, 127, 128);
        pnlDemoButton.Dock = DockStyle.Bottom;
        pnlDemoButton.Location = new Point(0, 455);
        pnlDemoButton.Margin = new Padding(2);
        pnlDemoButton.Name = "pnlDemoButton";
        pnlDemoButton.Size = new Size(597, 25);
        pnlDemoButton.TabIndex = 170;
        // 
        // SelmeTroLicensingForm
        // 
        AutoScaleDimensions = new SizeF(9F, 23F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Control;
        CancelButton = btnClose;
        ClientSize = new Size(597, 402);
        Controls.Add(pnlDemoButton);
        Controls.Add(btnClose);
        Controls.Add(chkShowActivationAtStartup);
        Controls.Add(pnlDemoActivate);
        DoubleBuffered = true;
        MinimumSize = new Size(597, 402);
        Name = "ActivationUI";
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Activate SSMS Tools Pack";
        Load += new EventHandler(this.LicensingForm_Load);
        pnlDemoActivate.ResumeLayout(false);
        pnlDemoActivate.PerformLayout();
        pnlReSubmit.ResumeLayout(false);
        pnlDemoActivateText.ResumeLayout(false);
        ((ISupportInitialize)dgStatus).EndInit();
        pnlBottom.ResumeLayout(false);
        pnlReSubmitButton.ResumeLayout(false);
        pnlActivate.ResumeLayout(false);
        pnlActivate.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
