/*
 * Shows a link-styled title above a description; clicking the title hands the stored url to
 * Process.Start, and left mouse presses on the panels or description go to Duplex calls with the
 * parent form's handle. The constructor runs InitializeComponent first, then replaces the designer
 * text and sizes the header from the link's height.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

public class InfoLinkPanel : UserControl
{
    private string url;
    private IContainer components;
    private Panel headerPanel;
    private LinkLabel titleLink;
    private Panel tailPanel;
    private Label descriptionLabel;

    public InfoLinkPanel(string title, string url, string description)
    {
        checked
        {
            this.InitializeComponent();
            this.titleLink.Text = title;
            this.url = url;
            this.descriptionLabel.Text = description;
            this.headerPanel.Height = this.titleLink.Height + 8;
            this.Height = this.headerPanel.Height + this.descriptionLabel.Height;
            // A zero height leaves height unbounded, so the auto-sized label wraps only by width,
            // e.g. 112 - 63 - 12 = 37 pixels with the designer values; the control height above
            // was computed before this wrap limit applied.
            this.descriptionLabel.MaximumSize = new Size(this.Width - this.descriptionLabel.Left - 12, 0);
        }
    }

    private void OnTitleLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start(this.url);
    }

    private void OnPanelMouseDown(object sender, MouseEventArgs e)
    {
        // Presses with other buttons are ignored.
        if (e.Button == MouseButtons.Left)
        {
            Duplex.e();
            Duplex.c(ParentForm.Handle, 0xA1, 2, 0);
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
        this.titleLink = new LinkLabel();
        this.tailPanel = new Panel();
        this.descriptionLabel = new Label();
        this.headerPanel = new Panel();
        this.tailPanel.SuspendLayout();
        this.headerPanel.SuspendLayout();
        this.SuspendLayout();
        this.titleLink.ActiveLinkColor = Color.FromArgb(0, 127, 128);
        this.titleLink.AutoSize = true;
        this.titleLink.BackColor = SystemColors.Control;
        this.titleLink.DisabledLinkColor = Color.FromArgb(0, 127, 128);
        this.titleLink.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.titleLink.LinkColor = Color.FromArgb(0, 127, 128);
        this.titleLink.Location = new Point(47, 47);
        this.titleLink.Name = "LinkTitle";
        this.titleLink.Size = new Size(153, 30);
        this.titleLink.TabIndex = 1;
        this.titleLink.TabStop = true;
        this.titleLink.Text = "Source Safe 2005 SP1";
        this.titleLink.VisitedLinkColor = Color.FromArgb(0, 127, 128);
        this.titleLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnTitleLinkClicked);
        this.tailPanel.BackColor = SystemColors.Control;
        this.tailPanel.Controls.Add(this.descriptionLabel);
        this.tailPanel.Dock = DockStyle.Bottom;
        this.tailPanel.Location = new Point(0, 281);
        this.tailPanel.Name = "panTail";
        this.tailPanel.Size = new Size(112, 203);
        this.tailPanel.TabIndex = 1;
        this.tailPanel.MouseDown += new MouseEventHandler(this.OnPanelMouseDown);
        this.descriptionLabel.AutoSize = true;
        this.descriptionLabel.BackColor = SystemColors.Control;
        this.descriptionLabel.Location = new Point(63, 0);
        this.descriptionLabel.Name = "LabelDescription";
        this.descriptionLabel.Size = new Size(186, 31);
        this.descriptionLabel.TabIndex = 0;
        this.descriptionLabel.Text = "This add-in provides source control versioning for Visual Basic .NET 2002 or Visual Studio .NET 2003 without using Visual SourceSafe as a database. This means that only projects made by yourself are necessary to have a Visual SourceSafe database. It is recommended that you stop previously installed source control integrations prior to installing this add-in. This version is for Visual Studio 2005.";
        this.descriptionLabel.MouseDown += new MouseEventHandler(this.OnPanelMouseDown);
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.headerPanel.BackColor = SystemColors.Control;
        this.headerPanel.Controls.Add(this.titleLink);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Location = new Point(0, 0);
        this.headerPanel.Name = "panHead";
        this.headerPanel.Size = new Size(112, 281);
        this.headerPanel.TabIndex = 0;
        this.headerPanel.MouseDown += new MouseEventHandler(this.OnPanelMouseDown);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.Control;
        this.Controls.Add(this.tailPanel);
        this.Controls.Add(this.headerPanel);
        this.Name = "PanelBorder";
        this.Size = new Size(112, 166);
        this.tailPanel.ResumeLayout(false);
        this.tailPanel.PerformLayout();
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
