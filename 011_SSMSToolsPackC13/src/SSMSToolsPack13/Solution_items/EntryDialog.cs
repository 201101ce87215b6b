/*
 * A borderless modal dialog that asks for a name and accepts it only when the name is not in a
 * caller-supplied list. The constructor builds the controls, seeds the text box and keeps the
 * list. The OK button and the Enter key both route through Confirm, which closes with OK or shows
 * an error and stays open. Callers read InputText afterwards.
 */
using PostSharp.Aspects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
public class EntryDialog : Form
{
    private IContainer components;
    private Panel mainPanel;
    private Label errorLabel;
    private Panel accentPanel;
    private Button okButton;
    private Button cancelButton;
    private TextBox inputTextBox;
    private Label nameLabel;
    public EntryDialog(string text, IList<string> existingNames)
    {
        {
            this.InitializeComponent();
            this.inputTextBox.Text = text;
            this.existingNamesList = existingNames;
            this.inputTextBox.SelectAll();
            return;
        }
    }
    private void Panel_MouseDown(object sender, MouseEventArgs e)
    {
        {
            if (e.Button == MouseButtons.Left)
            {
                #region PInvoke to ReleaseCapture
                OperatorPair.ReleaseCapture();
                // With no title bar, releasing capture and sending this message lets the system
                // drag the form from the panels or label.
                OperatorPair.SendMessage(this.Handle, 161, 2, 0);
                #endregion
            }
            return;
        }
    }
    private void OkButton_Click(object sender, EventArgs e)
    {
        {
            this.Confirm();
            return;
        }
    }
    private void Confirm()
    {
        {
            // existingNamesList must not be null; an empty entry passes unless the list holds it.
            if (!existingNamesList.Contains(this.inputTextBox.Text))
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                this.errorLabel.Text = "Duplicate object name!";
                this.errorLabel.Visible = true;
            }
            return;
        }
    }
    private void InputTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        {
            // Character 13 is Enter; marking it handled stops the text box from acting on the key
            // itself.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                this.Confirm();
            }
            else
            {
                if (e.KeyChar == 13 || e.KeyChar == 13)
                    this.Confirm();
            }
            return;
        }
    }
    protected override void Dispose(bool disposing)
    {
        bool dispose = disposing;
        if (dispose && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }
    public string InputText
    {
        get
        {
            {
                return this.inputTextBox.Text;
            }
        }
    }
    private IList<string> existingNamesList;
    private void InitializeComponent()
    {
        {
            this.mainPanel = new Panel();
            this.errorLabel = new Label();
            this.accentPanel = new Panel();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.inputTextBox = new TextBox();
            this.nameLabel = new Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            this.mainPanel.BorderStyle = BorderStyle.FixedSingle;
            this.mainPanel.Controls.Add((global::System.Windows.Forms.Control)(this.errorLabel));
            this.mainPanel.Controls.Add((global::System.Windows.Forms.Control)(this.accentPanel));
            this.mainPanel.Controls.Add((global::System.Windows.Forms.Control)(this.okButton));
            this.mainPanel.Controls.Add((global::System.Windows.Forms.Control)(this.cancelButton));
            this.mainPanel.Controls.Add((global::System.Windows.Forms.Control)(this.inputTextBox));
            this.mainPanel.Controls.Add((global::System.Windows.Forms.Control)(this.nameLabel));
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Location = new Point(0, 0);
            this.mainPanel.Name = "blq";
            this.mainPanel.Size = new Size(390, 192);
            this.mainPanel.TabIndex = 44;
            this.mainPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseDown);
            this.errorLabel.BackColor = Color.DarkRed;
            this.errorLabel.ForeColor = Color.White;
            this.errorLabel.Location = new Point(49, 65);
            this.errorLabel.Name = "i";
            this.errorLabel.Size = new Size(530, 89);
            this.errorLabel.TabIndex = 73;
            this.errorLabel.Text = "Duplicate entry";
            this.errorLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.errorLabel.Visible = false;
            this.accentPanel.BackColor = Color.FromArgb(0, 124, 125);
            this.accentPanel.Dock = DockStyle.Bottom;
            this.accentPanel.Location = new Point(0, 207);
            this.accentPanel.Margin = new global::System.Windows.Forms.Padding(2);
            this.accentPanel.Name = "blr";
            this.accentPanel.Size = new Size(371, 5);
            this.accentPanel.TabIndex = 27;
            this.accentPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseDown);
            this.okButton.Anchor = AnchorStyles.Bottom;
            this.okButton.DialogResult = DialogResult.None;
            this.okButton.Location = new Point(70, 397);
            this.okButton.Name = "bls";
            this.okButton.Size = new Size(65, 53);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            this.cancelButton.Anchor = AnchorStyles.Bottom;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(579, 397);
            this.cancelButton.Name = "f";
            this.cancelButton.Size = new Size(65, 53);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.inputTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.inputTextBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.inputTextBox.Location = new Point(30, 60);
            this.inputTextBox.Name = "g";
            this.inputTextBox.Size = new Size(473, 19);
            this.inputTextBox.TabIndex = 0;
            this.inputTextBox.Text = "XXXXXX";
            this.inputTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputTextBox_KeyPress);
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(5, 30);
            this.nameLabel.Name = "h";
            this.nameLabel.Size = new Size(175, 13);
            this.nameLabel.TabIndex = 44;
            this.nameLabel.Text = "Name";
            this.nameLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel_MouseDown);
            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = this.cancelButton;
            ClientSize = new Size(390, 192);
            this.Controls.Add((System.Windows.Forms.Control)(this.mainPanel));
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MaximumSize = new Size(318, 192);
            MinimizeBox = false;
            MinimumSize = new Size(370, 192);
            this.Name = "bla";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            this.Text = "SQLBuild";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
            return;
        }
    }
}
