/*
 * Shows a wait window with the given text and, once it first appears, runs the supplied callback
 * with that text and the cancel flag, then closes itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class PleaseWaitForm : Form
{
    private HostContainer.HostMode Progress;

    private string message;

    private bool Cancelable;

    private IContainer components;

    private Panel mainPanel;

    private Panel bottomPanel;

    private Label titleLabel;

    private Label headerLabel;

    private Label infoLabel;

    public PleaseWaitForm(HostContainer.HostMode progress, string text, bool cancelable)
    {
        message = text;
        // Must run before infoLabel.Text is set, because infoLabel is only created inside
        // InitializeComponent.
        InitializeComponent();
        infoLabel.Text = message;
        Cancelable = cancelable;
        Progress = progress;
    }

    private void OnShown(object sender, EventArgs e)
    {
        // The callback runs synchronously on the UI thread here, so pumping messages first lets
        // the window paint before the work starts.
        Application.DoEvents();
        Progress.Invoke(message, Cancelable);
        Application.DoEvents();
        Close();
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
        mainPanel = new Panel();
        titleLabel = new Label();
        infoLabel = new Label();
        headerLabel = new Label();
        bottomPanel = new Panel();
        mainPanel.SuspendLayout();
        SuspendLayout();
        // mainPanel
        mainPanel.BorderStyle = (BorderStyle)ResourceTables.IntAt(1);
        mainPanel.Controls.Add(titleLabel);
        mainPanel.Controls.Add(infoLabel);
        mainPanel.Controls.Add(headerLabel);
        mainPanel.Controls.Add(bottomPanel);
        mainPanel.Dock = (DockStyle)ResourceTables.IntAt(17);
        mainPanel.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(0));
        mainPanel.Name = StringLookup.fg(44681);
        mainPanel.Size = new Size(ResourceTables.IntAt(263), ResourceTables.IntAt(302));
        mainPanel.TabIndex = ResourceTables.IntAt(30);
        // titleLabel
        titleLabel.Dock = (DockStyle)ResourceTables.IntAt(17);
        titleLabel.Font = new Font(StringLookup.fg(44690), ResourceTables.FloatAt(18), (FontStyle)ResourceTables.IntAt(1), (GraphicsUnit)ResourceTables.IntAt(18), (byte)ResourceTables.IntAt(50));
        titleLabel.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(83));
        titleLabel.Name = StringLookup.fg(44662);
        titleLabel.Size = new Size(ResourceTables.IntAt(483), ResourceTables.IntAt(126));
        titleLabel.TabIndex = ResourceTables.IntAt(115);
        titleLabel.Text = StringLookup.fg(44579);
        titleLabel.TextAlign = (ContentAlignment)ResourceTables.IntAt(32);
        // infoLabel
        infoLabel.AutoEllipsis = ResourceTables.IntAt(1) != 0;
        infoLabel.BackColor = SystemColors.Control;
        infoLabel.Dock = (DockStyle)ResourceTables.IntAt(4);
        infoLabel.Font = new Font(StringLookup.fg(44690), ResourceTables.FloatAt(5), (FontStyle)ResourceTables.IntAt(0), (GraphicsUnit)ResourceTables.IntAt(18), (byte)ResourceTables.IntAt(50));
        infoLabel.ForeColor = SystemColors.ControlText;
        infoLabel.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(353));
        infoLabel.Name = StringLookup.fg(44686);
        infoLabel.Size = new Size(ResourceTables.IntAt(483), ResourceTables.IntAt(161));
        infoLabel.TabIndex = ResourceTables.IntAt(120);
        infoLabel.TextAlign = (ContentAlignment)ResourceTables.IntAt(32);
        // headerLabel
        headerLabel.BackColor = Color.FromArgb(ResourceTables.IntAt(0), ResourceTables.IntAt(102), ResourceTables.IntAt(103));
        headerLabel.Dock = (DockStyle)ResourceTables.IntAt(1);
        headerLabel.Font = new Font(StringLookup.fg(44690), ResourceTables.FloatAt(9), (FontStyle)ResourceTables.IntAt(0), (GraphicsUnit)ResourceTables.IntAt(18), (byte)ResourceTables.IntAt(50));
        headerLabel.ForeColor = Color.White;
        headerLabel.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(0));
        headerLabel.Name = StringLookup.fg(44557);
        headerLabel.Size = new Size(ResourceTables.IntAt(483), ResourceTables.IntAt(83));
        headerLabel.TabIndex = ResourceTables.IntAt(117);
        headerLabel.Text = StringLookup.fg(44634);
        headerLabel.TextAlign = (ContentAlignment)ResourceTables.IntAt(32);
        // bottomPanel
        bottomPanel.BackColor = Color.FromArgb(ResourceTables.IntAt(0), ResourceTables.IntAt(102), ResourceTables.IntAt(103));
        bottomPanel.Dock = (DockStyle)ResourceTables.IntAt(4);
        bottomPanel.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(219));
        bottomPanel.Margin = new Padding(ResourceTables.IntAt(4));
        bottomPanel.Name = StringLookup.fg(44794);
        bottomPanel.Size = new Size(ResourceTables.IntAt(483), ResourceTables.IntAt(17));
        bottomPanel.TabIndex = ResourceTables.IntAt(30);
        // PleaseWaitForm
        AutoScaleDimensions = new SizeF(ResourceTables.FloatAt(2), ResourceTables.FloatAt(3));
        AutoScaleMode = (AutoScaleMode)ResourceTables.IntAt(1);
        ClientSize = new Size(ResourceTables.IntAt(263), ResourceTables.IntAt(302));
        Controls.Add(mainPanel);
        FormBorderStyle = (FormBorderStyle)ResourceTables.IntAt(0);
        Name = StringLookup.fg(44560);
        ShowIcon = ResourceTables.IntAt(0) != 0;
        ShowInTaskbar = ResourceTables.IntAt(0) != 0;
        StartPosition = (FormStartPosition)ResourceTables.IntAt(1);
        Text = StringLookup.fg(44671);
        Shown += new EventHandler(OnShown);
        mainPanel.ResumeLayout(ResourceTables.IntAt(0) != 0);
        ResumeLayout(ResourceTables.IntAt(0) != 0);
    }
}
