/*
 * A borderless, topmost What's New dialog that lists notice items, one LinkNoticeControl each,
 * stacked in a scrolling panel. The constructor sizes the form from fixed parts plus each added
 * item. Several areas drag the window, and Close may record the current assembly version in the
 * general settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.General;

public class WhatsNewDialog : Form
{
    /// <summary>
    /// Filled once by the static constructor and shared by every dialog instance, so each dialog
    /// shows the same items in insertion order.
    /// </summary>
    private static List<ItemData> items;
    private IContainer components;
    private Panel borderPanel;
    private Panel bottomStripPanel;
    private Button closeButton;
    private CheckBox doNotShowCheckBox;
    private Label titleLabel;
    private Panel toolsPanel;
    private Panel footerPanel;

    static WhatsNewDialog()
    {
        items = new List<ItemData>();
        items.Add(new ItemData { Heading = "SSMSToolsPack", Body = "https://github.com/example-user/SSMSToolsPack/releases", Footer = "Previously known as the SSMS Boost extension" });
        items.Add(new ItemData { Heading = "ApexSQL Refactor", Body = "https://www.apexsql.com/sql_tools_refactor.aspx", Footer = "Automated SQL code cleanup and optimization" });
    }

    public WhatsNewDialog()
    {
        InitializeComponent();

        // Starts from the fixed parts only. At the designer sizes that is 130 + 258 + 22 = 410,
        // before AddItem adds each item's height and the extra 41 below.
        Height = titleLabel.Height + footerPanel.Height + this.bottomStripPanel.Height;
        foreach (var s in items)
            this.AddItem(s.Heading, s.Body, s.Footer);

        Height += 41;
    }

    void AddItem(string heading, string body, string footer)
    {
        var vs = new LinkNoticeControl(heading, body, footer);
        // Places each new control at the bottom of the last one already added. The first control
        // goes at (0, 0).
        var lastOrDefault = this.toolsPanel.Controls.OfType<LinkNoticeControl>().LastOrDefault();
        if (lastOrDefault != null)
        {
            vs.Location = new Point(0, lastOrDefault.Bottom);              
        }
        else
        {
            vs.Location = new Point(0, 0);
        }         
        this.toolsPanel.Controls.Add(vs);
        Height += vs.Height;
    }


    /// <summary>
    /// Wired to the title, the bottom strip, the footer and the list panel. A left press releases
    /// mouse capture, then sends a message to this form's handle.
    /// </summary>
    void OnDragMouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            OperatorPair.ReleaseCapture();
            OperatorPair.SendMessage(this.Handle, (0xA1), (0x2), 0);
        }
    }

        
    void OnCloseClick(object sender, EventArgs e)
    {
        if (!this.doNotShowCheckBox.Checked)
        {
            GeneralSettings.Default().WhatsNewLastShownVersion = this.GetType().Assembly.GetName().Version.ToString();
            GeneralSettings.Default().Save();
        }

        this.Close();
    }

    protected override void Dispose(bool disposing)
    {
        // Nothing in the shown code assigns components, so it may be null here.
        if (disposing && null != this.components)
            this.components.Dispose();

        base.Dispose(disposing);
    }


    private void InitializeComponent()
    {
        this.borderPanel = new Panel();
        this.toolsPanel = new Panel();
        this.footerPanel = new Panel();
        this.closeButton = new Button();
        this.doNotShowCheckBox = new CheckBox();
        this.titleLabel = new Label();
        this.bottomStripPanel = new Panel();
        this.borderPanel.SuspendLayout();
        this.footerPanel.SuspendLayout();
        SuspendLayout();
        // 
        // panel1
        // 
        this.borderPanel.BorderStyle = BorderStyle.FixedSingle;
        this.borderPanel.Controls.Add(this.toolsPanel);
        this.borderPanel.Controls.Add(this.footerPanel);
        this.borderPanel.Controls.Add(this.titleLabel);
        this.borderPanel.Controls.Add(this.bottomStripPanel);
        this.borderPanel.Dock = DockStyle.Fill;
        this.borderPanel.Location = new Point(0, 0);
        this.borderPanel.Name = "panel1";
        this.borderPanel.Size = new Size(390, 545);
        this.borderPanel.TabIndex = 0x11F;
        // 
        // tools 
        // 
        this.toolsPanel.AutoScroll = true;
        this.toolsPanel.Dock = DockStyle.Fill;
        this.toolsPanel.Location = new Point(0, 130);
        this.toolsPanel.Name = "tools";
        this.toolsPanel.Size = new Size(109, 166);
        this.toolsPanel.TabIndex = 0x72;
        this.toolsPanel.MouseDown += new MouseEventHandler(this.OnDragMouseDown);
        // 
        // panel2
        // 
        this.footerPanel.Controls.Add(this.closeButton);
        this.footerPanel.Controls.Add(this.doNotShowCheckBox);
        this.footerPanel.Dock = DockStyle.Bottom;
        this.footerPanel.Location = new Point(0, 0x149);
        this.footerPanel.Name = "panel2";
        this.footerPanel.Size = new Size(109, 258);
        this.footerPanel.TabIndex = 0xA1;
        this.footerPanel.MouseDown += new MouseEventHandler(this.OnDragMouseDown);
        // 
        // btn
        // 
        this.closeButton.Anchor = AnchorStyles.Bottom;
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.closeButton.Location = new Point(0x4e, 30);
        this.closeButton.Name = "btn";
        this.closeButton.Size = new Size(0x53, 0x3a);
        this.closeButton.TabIndex = 0;
        this.closeButton.Text = "Close";
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new EventHandler(this.OnCloseClick);
        // 
        // cb
        // 
        this.doNotShowCheckBox.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.doNotShowCheckBox.Location = new Point(0x2f, 30);
        this.doNotShowCheckBox.Name = "cb";
        this.doNotShowCheckBox.Size = new Size(0x25, 0x3a);
        this.doNotShowCheckBox.TabIndex = 5;
        this.doNotShowCheckBox.Text = "Do not show again after restart";
        this.doNotShowCheckBox.UseVisualStyleBackColor = true;
        // 
        // label
        // 
        this.titleLabel.BackColor = Color.FromArgb(0, 0x7c, 0x7d);
        this.titleLabel.Dock = DockStyle.Top;
        this.titleLabel.Font = new Font("Microsoft Sans Serif", 23f, FontStyle.Regular, GraphicsUnit.Point, 0x39);
        this.titleLabel.ForeColor = Color.White;
        this.titleLabel.Location = new Point(0, 0);
        this.titleLabel.Margin = new Padding(0);
        this.titleLabel.Name = "label";
        this.titleLabel.Size = new Size(109, 130);
        this.titleLabel.TabIndex = 0x23;
        this.titleLabel.Text = "What's New";
        this.titleLabel.TextAlign = ContentAlignment.MiddleCenter;
        this.titleLabel.MouseDown += new MouseEventHandler(this.OnDragMouseDown);
        // 
        // panel
        // 
        this.bottomStripPanel.BackColor = Color.FromArgb(0, 0x7c, 0x7d);
        this.bottomStripPanel.Dock = DockStyle.Bottom;
        this.bottomStripPanel.Location = new Point(0, 0x9f);
        this.bottomStripPanel.Margin = new Padding(2);
        this.bottomStripPanel.Name = "panel";
        this.bottomStripPanel.Size = new Size(109, 0x16);
        this.bottomStripPanel.TabIndex = 0x11F;
        this.bottomStripPanel.MouseDown += new MouseEventHandler(this.OnDragMouseDown);
        // 
        // WhatsNewForm
        // 
        this.AutoScaleDimensions = new SizeF(7f, 15f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        ClientSize = new Size(390, 545);
        this.Controls.Add(this.borderPanel);
        this.DoubleBuffered = true;
        this.FormBorderStyle = FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "WhatsNewForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.Manual;
        this.Text = "WhatsNewForm";
        this.TopMost = true;
        this.borderPanel.ResumeLayout(false);
        this.footerPanel.ResumeLayout(false);
        ResumeLayout(false);
    }

    private class ItemData
    {
        /// <summary>
        /// Defaults to an empty string rather than null, for any field an initializer leaves unset.
        /// </summary>
        public string Heading = "";
        public string Body = "";
        public string Footer = "";
    }

}
