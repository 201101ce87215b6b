using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

public class SettingsFormBase : Form
{
    protected ApplicationSettingsBase Settings;
    private System.ComponentModel.IContainer components;
    private Button cancelButton;
    private Button okButton;
    private Button applyButton;
    private Button resetButton;
    private Panel bottomPanel;
    public SettingsFormBase()
    {
        this.InitializeComponent();
    }
    protected void HookSettingChanging()
    {
        Settings.SettingChanging += new SettingChangingEventHandler(this.OnSettingChanging);
    }
    private void OnSettingChanging(object sender, SettingChangingEventArgs e)
    {
        if (AppHelpers.LockedSettingNames.Contains(e.SettingName))
        {
            e.Cancel = true;
        }
    }
    protected virtual bool SaveSettings()
    {
        Settings.Save();
        return true;
    }
    protected virtual void OnResetCompleted()
    {
    }
    protected virtual void ConfirmAndReset()
    {
        if (MessageBox.Show(ResourceStringLoader.LookupString(34984), ResourceStringLoader.LookupString(34970), (MessageBoxButtons)ValueDecoder.fh(12), (MessageBoxIcon)ValueDecoder.fh(41)) == (DialogResult)ValueDecoder.fh(18))
        {
            return;
        }
        Settings.Reset();
        this.OnResetCompleted();
        Close();
    }
    private void OnResetClick(object sender, EventArgs e)
    {
        this.ConfirmAndReset();
    }
    private void OnApplyClick(object sender, EventArgs e)
    {
        this.SaveSettings();
    }
    private void OnOkClick(object sender, EventArgs e)
    {
        if (this.SaveSettings())
        {
            DialogResult = DialogResult.OK;
            Close();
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
        this.cancelButton = new Button();
        this.okButton = new Button();
        this.applyButton = new Button();
        this.resetButton = new Button();
        this.bottomPanel = new Panel();
        this.SuspendLayout();
        this.cancelButton.Anchor = (AnchorStyles)ValueDecoder.fh(23);
        this.cancelButton.BackColor = SystemColors.Control;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.FlatAppearance.BorderColor = Color.Black;
        this.cancelButton.Font = new Font(ResourceStringLoader.LookupString(34955), ValueDecoder.fj(3), System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)ValueDecoder.fh(42));
        this.cancelButton.ForeColor = SystemColors.ControlText;
        this.cancelButton.Location = new Point(ValueDecoder.fh(43), ValueDecoder.fh(44));
        this.cancelButton.Margin = new Padding(2);
        this.cancelButton.Name = ResourceStringLoader.LookupString(34878);
        this.cancelButton.Size = new Size(ValueDecoder.fh(45), ValueDecoder.fh(46));
        this.cancelButton.TabIndex = 1;
        this.cancelButton.Text = ResourceStringLoader.LookupString(34887);
        this.cancelButton.UseVisualStyleBackColor = false;
        this.okButton.Anchor = (AnchorStyles)ValueDecoder.fh(23);
        this.okButton.BackColor = SystemColors.Control;
        this.okButton.FlatAppearance.BorderColor = Color.Black;
        this.okButton.Font = new Font(ResourceStringLoader.LookupString(34955), ValueDecoder.fj(3), System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)ValueDecoder.fh(42));
        this.okButton.ForeColor = SystemColors.ControlText;
        this.okButton.Location = new Point(ValueDecoder.fh(47), ValueDecoder.fh(44));
        this.okButton.Margin = new Padding(2);
        this.okButton.Name = ResourceStringLoader.LookupString(34915);
        this.okButton.Size = new Size(ValueDecoder.fh(45), ValueDecoder.fh(46));
        this.okButton.TabIndex = 2;
        this.okButton.Text = ResourceStringLoader.LookupString(34863);
        this.okButton.UseVisualStyleBackColor = false;
        this.okButton.Click += new EventHandler(this.OnOkClick);
        this.applyButton.Anchor = (AnchorStyles)ValueDecoder.fh(23);
        this.applyButton.BackColor = SystemColors.Control;
        this.applyButton.FlatAppearance.BorderColor = Color.Black;
        this.applyButton.Font = new Font(ResourceStringLoader.LookupString(34955), ValueDecoder.fj(3), System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)ValueDecoder.fh(42));
        this.applyButton.ForeColor = SystemColors.ControlText;
        this.applyButton.Location = new Point(ValueDecoder.fh(48), ValueDecoder.fh(44));
        this.applyButton.Margin = new Padding(2);
        this.applyButton.Name = ResourceStringLoader.LookupString(34917);
        this.applyButton.Size = new Size(ValueDecoder.fh(45), ValueDecoder.fh(46));
        this.applyButton.TabIndex = 3;
        this.applyButton.Text = ResourceStringLoader.LookupString(34909);
        this.applyButton.UseVisualStyleBackColor = false;
        this.applyButton.Click += new EventHandler(this.OnApplyClick);
        this.resetButton.Anchor = (AnchorStyles)ValueDecoder.fh(22);
        this.resetButton.BackColor = SystemColors.Control;
        this.resetButton.FlatAppearance.BorderColor = Color.Black;
        this.resetButton.Font = new Font(ResourceStringLoader.LookupString(34955), ValueDecoder.fj(3), System.Drawing.FontStyle.Regular, GraphicsUnit.Point, (byte)ValueDecoder.fh(42));
        this.resetButton.ForeColor = SystemColors.ControlText;
        this.resetButton.Location = new Point(ValueDecoder.fh(49), ValueDecoder.fh(44));
        this.resetButton.Margin = new Padding(2);
        this.resetButton.Name = ResourceStringLoader.LookupString(34940);
        this.resetButton.Size = new Size(ValueDecoder.fh(50), ValueDecoder.fh(46));
        this.resetButton.TabIndex = ValueDecoder.fh(12);
        this.resetButton.Text = ResourceStringLoader.LookupString(34902);
        this.resetButton.UseVisualStyleBackColor = false;
        this.resetButton.Click += new EventHandler(this.OnResetClick);
        this.bottomPanel.BackColor = Color.FromArgb(0, ValueDecoder.fh(19), ValueDecoder.fh(20));
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new Point(0, ValueDecoder.fh(51));
        this.bottomPanel.Margin = new Padding(2);
        this.bottomPanel.Name = ResourceStringLoader.LookupString(34868);
        this.bottomPanel.Size = new Size(ValueDecoder.fh(52), ValueDecoder.fh(11));
        this.bottomPanel.TabIndex = ValueDecoder.fh(11);
        this.AutoScaleDimensions = new SizeF(ValueDecoder.fj(1), ValueDecoder.fj(2));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Control;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(ValueDecoder.fh(52), ValueDecoder.fh(53));
        this.Controls.Add(this.resetButton);
        this.Controls.Add(this.applyButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.bottomPanel);
        this.Margin = new Padding(2);
        this.MinimumSize = new Size(ValueDecoder.fh(54), ValueDecoder.fh(55));
        this.Name = ResourceStringLoader.LookupString(34850);
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = ResourceStringLoader.LookupString(34834);
        this.ResumeLayout(false);
    }
}
