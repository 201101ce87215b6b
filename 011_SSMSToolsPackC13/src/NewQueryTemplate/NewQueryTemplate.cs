using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class TemplateException : Exception
{
    public TemplateException(string message) : base(message)
    {
    }
}

internal sealed class SqlTextLookup
{
    private string text;
    private string value;
    private readonly string installPath;
    public SqlTextLookup(string installPath)
    {
        this.installPath = installPath ?? "";
    }
    public string GetText()
    {
        string file = Directory.Exists(installPath) ? Directory.GetFiles(installPath, "*.lic").OrderBy(f => f).FirstOrDefault() : null;
        text = file == null ? "" : File.ReadAllText(file);
        return text;
    }
    public int GetIndex(string key)
    {
        return Directory.Exists(installPath) ? Directory.GetFiles(installPath, key + "*.lic").Length : 0;
    }
    public string GetName(string key)
    {
        return Resolve(key);
    }
    public string GetValue(string key)
    {
        value = Path.Combine(installPath, "Local", key + ".lic");
        return File.Exists(value) ? value : Resolve(key);
    }
    private string Resolve(string key)
    {
        value = Path.Combine(installPath, key + ".lic");
        return value;
    }
    internal static int MapCode(int code)
    {
        switch (code)
        {
        case 79:
            return -53;
        case 84:
            return -60;
        case 88:
            return -24;
        case 90:
            return -62;
        case 96:
            return -9;
        case 97:
            return -52;
        case 99:
            return -58;
        case 100:
            return -23;
        case 106:
            return -63;
        case 107:
            return -61;
        default:
            return -1;
        }
    }
}

internal sealed class C13TemplateDialog : Form
{
    private LicenseChecker licenseChecker;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label messageLabel;
    private System.Windows.Forms.Label infoLabel;
    private System.Windows.Forms.Button closeButton;
    private System.Windows.Forms.Button actionButton;
    private System.Windows.Forms.Panel borderPanel;
    private System.Windows.Forms.Label titleLabel;
    private System.Windows.Forms.Label footerLabel;
    public C13TemplateDialog()
    {
        this.InitializeComponent();
    }
    public C13TemplateDialog(int titleValue, int firstValue, int secondValue, LicenseChecker checker)
    {
        licenseChecker = checker;
        this.InitializeComponent();
        messageLabel.Text = string.Format(messageLabel.Text, (object)firstValue, (object)secondValue);
        this.titleLabel.Text = string.Format(this.titleLabel.Text, (object)titleValue);
    }
    private void OnActionButtonClick(object sender, System.EventArgs e)
    {
        try
        {
            DialogResult = (DialogResult)TableAccessor.IntAt(1);
            licenseChecker.First();
        }
        catch
        {
            DialogResult = (DialogResult)TableAccessor.IntAt(4);
            MessageBox.Show(StringTable.Get(55833) + System.Environment.NewLine + StringTable.Get(55878), StringTable.Get(55919), (MessageBoxButtons)TableAccessor.IntAt(0), (MessageBoxIcon)TableAccessor.IntAt(27));
        }
        Close();
    }
    private void OnCloseButtonClick(object sender, System.EventArgs e)
    {
        Close();
    }
    private void OnDragMouseDown(object sender, MouseEventArgs e)
    {
        MouseButtons button = e.Button;
        int dragButton = TableAccessor.IntAt(211);
        if ((int)button == dragButton)
        {
            OperatorPair.ReleaseCapture();
            OperatorPair.SendMessage(this.Handle, TableAccessor.IntAt(141), TableAccessor.IntAt(4), TableAccessor.IntAt(0));
        }
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C13TemplateDialog));
        messageLabel = new System.Windows.Forms.Label();
        infoLabel = new System.Windows.Forms.Label();
        this.closeButton = new System.Windows.Forms.Button();
        this.actionButton = new System.Windows.Forms.Button();
        this.borderPanel = new System.Windows.Forms.Panel();
        this.footerLabel = new System.Windows.Forms.Label();
        this.titleLabel = new System.Windows.Forms.Label();
        this.borderPanel.SuspendLayout();
        this.SuspendLayout();
        messageLabel.Anchor = (System.Windows.Forms.AnchorStyles)TableAccessor.IntAt(47);
        messageLabel.BackColor = System.Drawing.Color.White;
        messageLabel.BorderStyle = (System.Windows.Forms.BorderStyle)TableAccessor.IntAt(1);
        messageLabel.Font = new System.Drawing.Font(StringTable.Get(56713), TableAccessor.SingleAt(13), (System.Drawing.FontStyle)TableAccessor.IntAt(0), (System.Drawing.GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        messageLabel.ForeColor = System.Drawing.Color.DarkRed;
        messageLabel.Location = new System.Drawing.Point(TableAccessor.IntAt(272), TableAccessor.IntAt(94));
        messageLabel.Name = StringTable.Get(56732);
        messageLabel.Size = new System.Drawing.Size(TableAccessor.IntAt(308), TableAccessor.IntAt(241));
        messageLabel.TabIndex = TableAccessor.IntAt(0);
        messageLabel.Text = StringTable.Get(56745);
        messageLabel.TextAlign = (System.Drawing.ContentAlignment)TableAccessor.IntAt(40);
        messageLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDragMouseDown);
        infoLabel.Font = new System.Drawing.Font(StringTable.Get(56713), TableAccessor.SingleAt(15), (System.Drawing.FontStyle)TableAccessor.IntAt(0), (System.Drawing.GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        infoLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        infoLabel.Location = new System.Drawing.Point(TableAccessor.IntAt(49), TableAccessor.IntAt(372));
        infoLabel.Margin = new System.Windows.Forms.Padding(TableAccessor.IntAt(0));
        infoLabel.Name = StringTable.Get(56577);
        infoLabel.Size = new System.Drawing.Size(TableAccessor.IntAt(442), TableAccessor.IntAt(65));
        infoLabel.TabIndex = TableAccessor.IntAt(4);
        infoLabel.Text = resources.GetString(StringTable.Get(56582));
        infoLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDragMouseDown);
        this.closeButton.Anchor = (System.Windows.Forms.AnchorStyles)TableAccessor.IntAt(32);
        this.closeButton.DialogResult = (System.Windows.Forms.DialogResult)TableAccessor.IntAt(4);
        this.closeButton.Location = new System.Drawing.Point(TableAccessor.IntAt(443), TableAccessor.IntAt(414));
        this.closeButton.Name = StringTable.Get(56594);
        this.closeButton.Size = new System.Drawing.Size(TableAccessor.IntAt(55), TableAccessor.IntAt(60));
        this.closeButton.TabIndex = TableAccessor.IntAt(0);
        this.closeButton.Text = StringTable.Get(56605);
        this.closeButton.UseVisualStyleBackColor = TableAccessor.IntAt(1) != 0;
        this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClick);
        this.actionButton.Anchor = (System.Windows.Forms.AnchorStyles)TableAccessor.IntAt(41);
        this.actionButton.BackColor = System.Drawing.Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
        this.actionButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        this.actionButton.FlatStyle = (System.Windows.Forms.FlatStyle)TableAccessor.IntAt(0);
        this.actionButton.Font = new System.Drawing.Font(StringTable.Get(56611), TableAccessor.SingleAt(12), (System.Drawing.FontStyle)TableAccessor.IntAt(8), (System.Drawing.GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        this.actionButton.ForeColor = System.Drawing.Color.White;
        this.actionButton.Location = new System.Drawing.Point(TableAccessor.IntAt(44), TableAccessor.IntAt(333));
        this.actionButton.Margin = new System.Windows.Forms.Padding(TableAccessor.IntAt(4));
        this.actionButton.Name = StringTable.Get(56619);
        this.actionButton.Size = new System.Drawing.Size(TableAccessor.IntAt(337), TableAccessor.IntAt(63));
        this.actionButton.TabIndex = TableAccessor.IntAt(1);
        this.actionButton.Text = StringTable.Get(56624);
        this.actionButton.UseVisualStyleBackColor = TableAccessor.IntAt(0) != 0;
        this.actionButton.Click += new System.EventHandler(this.OnActionButtonClick);
        this.borderPanel.BorderStyle = (System.Windows.Forms.BorderStyle)TableAccessor.IntAt(1);
        this.borderPanel.Controls.Add((System.Windows.Forms.Control)this.footerLabel);
        this.borderPanel.Controls.Add((System.Windows.Forms.Control)this.titleLabel);
        this.borderPanel.Controls.Add((System.Windows.Forms.Control)this.closeButton);
        this.borderPanel.Controls.Add((System.Windows.Forms.Control)infoLabel);
        this.borderPanel.Controls.Add((System.Windows.Forms.Control)this.actionButton);
        this.borderPanel.Controls.Add((System.Windows.Forms.Control)messageLabel);
        this.borderPanel.Dock = (System.Windows.Forms.DockStyle)TableAccessor.IntAt(22);
        this.borderPanel.Location = new System.Drawing.Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
        this.borderPanel.Name = StringTable.Get(56643);
        this.borderPanel.Size = new System.Drawing.Size(TableAccessor.IntAt(152), TableAccessor.IntAt(444));
        this.borderPanel.TabIndex = TableAccessor.IntAt(77);
        this.borderPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDragMouseDown);
        this.footerLabel.AutoSize = TableAccessor.IntAt(1) != 0;
        this.footerLabel.Location = new System.Drawing.Point(TableAccessor.IntAt(49), TableAccessor.IntAt(445));
        this.footerLabel.Name = StringTable.Get(56648);
        this.footerLabel.Size = new System.Drawing.Size(TableAccessor.IntAt(324), TableAccessor.IntAt(28));
        this.footerLabel.TabIndex = TableAccessor.IntAt(47);
        this.footerLabel.Text = StringTable.Get(56657);
        this.footerLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDragMouseDown);
        this.titleLabel.BackColor = System.Drawing.Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
        this.titleLabel.Dock = (System.Windows.Forms.DockStyle)TableAccessor.IntAt(1);
        this.titleLabel.Font = new System.Drawing.Font(StringTable.Get(56713), TableAccessor.SingleAt(12), (System.Drawing.FontStyle)TableAccessor.IntAt(0), (System.Drawing.GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        this.titleLabel.ForeColor = System.Drawing.Color.White;
        this.titleLabel.Location = new System.Drawing.Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
        this.titleLabel.Margin = new System.Windows.Forms.Padding(TableAccessor.IntAt(0));
        this.titleLabel.Name = StringTable.Get(56471);
        this.titleLabel.Size = new System.Drawing.Size(TableAccessor.IntAt(446), TableAccessor.IntAt(54));
        this.titleLabel.TabIndex = TableAccessor.IntAt(28);
        this.titleLabel.Text = StringTable.Get(56478);
        this.titleLabel.TextAlign = (System.Drawing.ContentAlignment)TableAccessor.IntAt(40);
        this.titleLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDragMouseDown);
        this.AutoScaleDimensions = new System.Drawing.SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
        this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)TableAccessor.IntAt(1);
        this.BackColor = System.Drawing.SystemColors.Control;
        CancelButton = (System.Windows.Forms.IButtonControl)this.closeButton;
        ClientSize = new System.Drawing.Size(TableAccessor.IntAt(152), TableAccessor.IntAt(444));
        this.Controls.Add((System.Windows.Forms.Control)this.borderPanel);
        FormBorderStyle = (System.Windows.Forms.FormBorderStyle)TableAccessor.IntAt(0);
        this.Name = StringTable.Get(56525);
        StartPosition = (System.Windows.Forms.FormStartPosition)TableAccessor.IntAt(1);
        this.Text = StringTable.Get(56525);
        TopMost = TableAccessor.IntAt(1) != 0;
        this.borderPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
        this.borderPanel.PerformLayout();
        this.ResumeLayout(TableAccessor.IntAt(0) != 0);
    }
}
