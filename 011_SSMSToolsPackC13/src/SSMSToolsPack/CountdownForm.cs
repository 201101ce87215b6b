/*
 * Shows a countdown and a message in a small form. The constructor sets the starting time and the
 * first label text. The Shown event starts a timer, and each tick subtracts a fixed step,
 * refreshes the label and closes the form when time runs out. ShowMessage recolors the message and
 * resizes the form around it. Presses on the panels and labels all go to one mouse handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SSMSToolsPackFeatures.Properties;

public class CountdownForm : Form
{
    private int remainingTime;
    private IContainer components;
    private Panel mainPanel;
    private Label countdownLabel;
    private Label messageLabel;
    private Button closeButton;
    private Panel bottomPanel;

    public CountdownForm(int duration)
    {
        remainingTime = TableAccessor.IntAt(580);
        InitializeComponent();
        remainingTime = duration;
        // The divisor is also the timer interval and the per-tick step, so the label counts whole
        // steps left, truncated by integer division.
        countdownLabel.Text = string.Format(
            StringTable.fh(89876),
            remainingTime / TableAccessor.IntAt(219));
    }

    protected override bool ShowWithoutActivation
    {
        get
        {
            return TableAccessor.IntAt(1) != 0;
        }
    }

    private void Control_MouseDown(object sender, MouseEventArgs e)
    {
        if ((int) e.Button == TableAccessor.IntAt(211))
        {
            OperatorPair.e();
            OperatorPair.c(Handle, TableAccessor.IntAt(141), TableAccessor.IntAt(4), TableAccessor.IntAt(0));
        }
    }

    public void ShowError(string message)
    {
        ShowMessage(message, Color.DarkRed);
    }

    public void ShowMessage(string message, Color color)
    {
        messageLabel.ForeColor = color;
        messageLabel.Text = message;
        // Sizes are read after the new text is set, so they follow this message. Width is first
        // capped by one table value, then raised to at least another.
        Width = Math.Max(Math.Min(messageLabel.Width + TableAccessor.IntAt(58), TableAccessor.IntAt(284)), TableAccessor.IntAt(390));
        Height = Math.Min(messageLabel.Top + messageLabel.Height + TableAccessor.IntAt(19), TableAccessor.IntAt(581));
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void CountdownForm_Shown(object sender, EventArgs e)
    {
        // The timer is held only in this local, so Timer_Tick stops it through its sender.
        var timer = new Timer { Interval = TableAccessor.IntAt(219) };
        timer.Tick += Timer_Tick;
        timer.Enabled = TableAccessor.IntAt(1) != 0;
        timer.Start();
    }

    private void Timer_Tick(object sender, EventArgs e)
    {
        remainingTime -= TableAccessor.IntAt(219);
        countdownLabel.Text = string.Format(
            StringTable.fh(89902),
            remainingTime / TableAccessor.IntAt(219));
        if (remainingTime <= TableAccessor.IntAt(0))
        {
            var timer = sender as Timer;
            if (timer != null)
            {
                timer.Stop();
            }
            Close();
        }
    }

    protected override void Dispose(bool 
    disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Every panel and label shares Control_MouseDown. Shown is wired here, and that is what starts
    /// the countdown.
    /// </summary>
    private void InitializeComponent()
    {
        mainPanel = new Panel();
        closeButton = new Button();
        countdownLabel = new Label();
        bottomPanel = new Panel();
        messageLabel = new Label();
        mainPanel.SuspendLayout();
        SuspendLayout();
        mainPanel.BackColor = Color.White;
        mainPanel.BorderStyle = (BorderStyle) TableAccessor.IntAt(1);
        mainPanel.Controls.Add(closeButton);
        mainPanel.Controls.Add(countdownLabel);
        mainPanel.Controls.Add(bottomPanel);
        mainPanel.Controls.Add(messageLabel);
        mainPanel.Dock = (DockStyle) TableAccessor.IntAt(22);
        mainPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
        mainPanel.Name = StringTable.fh(89928);
        mainPanel.Size = new Size(TableAccessor.IntAt(390), TableAccessor.IntAt(282));
        mainPanel.TabIndex = TableAccessor.IntAt(0);
        mainPanel.MouseDown += Control_MouseDown;
        closeButton.Anchor = (AnchorStyles) TableAccessor.IntAt(49);
        closeButton.BackColor = Color.WhiteSmoke;
        closeButton.BackgroundImage = Resources.GetBitmapC();
        closeButton.BackgroundImageLayout = (ImageLayout) TableAccessor.IntAt(4);
        closeButton.FlatAppearance.BorderSize = TableAccessor.IntAt(0);
        closeButton.FlatStyle = (FlatStyle) TableAccessor.IntAt(0);
        closeButton.Location = new Point(TableAccessor.IntAt(450), TableAccessor.IntAt(4));
        closeButton.Name = StringTable.fh(89937);
        closeButton.Size = new Size(TableAccessor.IntAt(47), TableAccessor.IntAt(47));
        closeButton.TabIndex = TableAccessor.IntAt(0);
        closeButton.UseVisualStyleBackColor = TableAccessor.IntAt(0) != 0;
        closeButton.Click += CloseButton_Click;
        countdownLabel.BackColor = Color.WhiteSmoke;
        countdownLabel.Dock = (DockStyle) TableAccessor.IntAt(1);
        countdownLabel.ForeColor = Color.Black;
        countdownLabel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
        countdownLabel.Name = StringTable.fh(89815);
        countdownLabel.Size = new Size(TableAccessor.IntAt(109), TableAccessor.IntAt(89));
        countdownLabel.TabIndex = TableAccessor.IntAt(4);
        countdownLabel.Text = StringTable.fh(89944);
        countdownLabel.TextAlign = (ContentAlignment) TableAccessor.IntAt(40);
        countdownLabel.MouseDown += Control_MouseDown;
        bottomPanel.BackColor = Color.FromArgb(TableAccessor.IntAt(0), TableAccessor.IntAt(124), TableAccessor.IntAt(125));
        bottomPanel.Dock = (DockStyle) TableAccessor.IntAt(4);
        bottomPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(374));
        bottomPanel.Name = StringTable.fh(89806);
        bottomPanel.Size = new Size(TableAccessor.IntAt(109), TableAccessor.IntAt(22));
        bottomPanel.TabIndex = TableAccessor.IntAt(8);
        bottomPanel.MouseDown += Control_MouseDown;
        messageLabel.Anchor = (AnchorStyles) TableAccessor.IntAt(24);
        messageLabel.AutoSize = TableAccessor.IntAt(1) != 0;
        messageLabel.BackColor = Color.White;
        messageLabel.Font = new Font(StringTable.fh(89737), TableAccessor.SingleAt(6), (FontStyle) TableAccessor.IntAt(0), (GraphicsUnit) TableAccessor.IntAt(8), (byte) TableAccessor.IntAt(0));
        messageLabel.ForeColor = Color.DarkRed;
        messageLabel.Location = new Point(TableAccessor.IntAt(24), TableAccessor.IntAt(184));
        messageLabel.MaximumSize = new Size(TableAccessor.IntAt(538), TableAccessor.IntAt(0));
        messageLabel.Name = StringTable.fh(89797);
        messageLabel.Size = new Size(TableAccessor.IntAt(63), TableAccessor.IntAt(28));
        messageLabel.TabIndex = TableAccessor.IntAt(1);
        messageLabel.Text = StringTable.fh(89975);
        messageLabel.TextAlign = (ContentAlignment) TableAccessor.IntAt(27);
        messageLabel.MouseDown += Control_MouseDown;
        AutoScaleDimensions = new SizeF(TableAccessor.SingleAt(7), TableAccessor.SingleAt(8));
        AutoScaleMode = (AutoScaleMode) TableAccessor.IntAt(1);
        ClientSize = new Size(TableAccessor.IntAt(390), TableAccessor.IntAt(282));
        Controls.Add(mainPanel);
        FormBorderStyle = (FormBorderStyle) TableAccessor.IntAt(0);
        Name = StringTable.fh(89772);
        ShowIcon = TableAccessor.IntAt(0) != 0;
        ShowInTaskbar = TableAccessor.IntAt(0) != 0;
        StartPosition = (FormStartPosition) TableAccessor.IntAt(1);
        Text = StringTable.fh(89756);
        Shown += CountdownForm_Shown;
        mainPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
        mainPanel.PerformLayout();
        ResumeLayout(TableAccessor.IntAt(0) != 0);
    }
}
