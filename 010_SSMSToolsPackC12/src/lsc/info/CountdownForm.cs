/*
 * Shows a small window with a message and a countdown, and closes it when the time runs out or the
 * close button is clicked. The constructor stores the timeout, and the Shown handler starts a
 * timer; each tick subtracts one interval and refreshes the label. Pressing the mouse on the
 * panels or labels runs the drag handler. ShowMessage and ShowError recolour the message and
 * resize the form to fit it.
 */
using SSMSToolsPackFeatures.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class C12CountdownForm : Form
{
    private int timeRemaining = ConstantLookup.GetInt(580);

    private IContainer components;
    private Panel mainPanel;
    private Label countdownLabel;
    private Label messageLabel;
    private Button closeButton;
    private Panel stripPanel;

    public C12CountdownForm(int timeout)
    {
        this.InitializeComponent();
        // This replaces the field's initial value, so that value is only used if nothing assigns
        // one.
        this.timeRemaining = timeout;
        // Integer division truncates, so the label shows whole intervals left.
        this.countdownLabel.Text = string.Format(StringTable.GetString(78482), (object) (this.timeRemaining / ConstantLookup.GetInt(219)));
    }

    protected override bool ShowWithoutActivation
    {
        get
        {
            return ConstantLookup.GetInt(1) != 0;
        }
    }

    private void DragArea_MouseDown(object sender, MouseEventArgs e)
    {
        if ((int) e.Button == ConstantLookup.GetInt(211))
        {
            OperatorPair.ReleaseCapture();
            // Releases mouse capture, then sends a native window message to the form's own handle.
            OperatorPair.SendMessage(this.Handle, ConstantLookup.GetInt(141), ConstantLookup.GetInt(4), ConstantLookup.GetInt(0));
        }
    }

    public void ShowError(string message)
    {
        this.ShowMessage(message, Color.DarkRed);
    }

    public void ShowMessage(string message, Color color)
    {
        this.messageLabel.ForeColor = color;
        this.messageLabel.Text = message;
        // The width is clamped between two bounds; if they cross, the Math.Max bound wins.
        this.Width = Math.Max(Math.Min(this.messageLabel.Width + ConstantLookup.GetInt(58), ConstantLookup.GetInt(284)), ConstantLookup.GetInt(390));
        this.Height = Math.Min(this.messageLabel.Top + this.messageLabel.Height + ConstantLookup.GetInt(19), ConstantLookup.GetInt(581));
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void CountdownForm_Shown(object sender, EventArgs e)
    {
        Timer timer = new Timer()
        {
            Interval = ConstantLookup.GetInt(219)
        };
        timer.Tick += new EventHandler(this.timer_Tick);
        timer.Enabled = ConstantLookup.GetInt(1) != 0;
        timer.Start();
    }

    private void timer_Tick(object sender, EventArgs e)
    {
        // A timeout of three intervals shows 2, 1, then 0 before closing. The `<=` test still
        // closes if the timeout isn't an exact multiple.
        this.timeRemaining = this.timeRemaining - ConstantLookup.GetInt(219);
        this.countdownLabel.Text = string.Format(StringTable.GetString(78516), (object) (this.timeRemaining / ConstantLookup.GetInt(219)));
        if (this.timeRemaining <= ConstantLookup.GetInt(0))
        {
            this.Close();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Every child except closeButton routes MouseDown to the drag handler, and Shown is wired here
    /// to start the countdown.
    /// </summary>
    private void InitializeComponent()
    {
        this.mainPanel = new Panel();
        this.closeButton = new Button();
        this.countdownLabel = new Label();
        this.stripPanel = new Panel();
        this.messageLabel = new Label();
        this.mainPanel.SuspendLayout();
        this.SuspendLayout();
        this.mainPanel.BackColor = Color.White;
        this.mainPanel.BorderStyle = (BorderStyle) ConstantLookup.GetInt(1);
        this.mainPanel.Controls.Add((Control) this.closeButton);
        this.mainPanel.Controls.Add((Control) this.countdownLabel);
        this.mainPanel.Controls.Add((Control) this.stripPanel);
        this.mainPanel.Controls.Add((Control) this.messageLabel);
        this.mainPanel.Dock = (DockStyle) ConstantLookup.GetInt(22);
        this.mainPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        this.mainPanel.Name = StringTable.GetString(78365);
        this.mainPanel.Size = new Size(ConstantLookup.GetInt(390), ConstantLookup.GetInt(282));
        this.mainPanel.TabIndex = ConstantLookup.GetInt(0);
        this.mainPanel.MouseDown += new MouseEventHandler(this.DragArea_MouseDown);
        this.closeButton.Anchor = (AnchorStyles) ConstantLookup.GetInt(49);
        this.closeButton.BackColor = Color.WhiteSmoke;
        this.closeButton.BackgroundImage = (Image) Resources.GetBitmap02();
        this.closeButton.BackgroundImageLayout = (ImageLayout) ConstantLookup.GetInt(4);
        this.closeButton.FlatAppearance.BorderSize = ConstantLookup.GetInt(0);
        this.closeButton.FlatStyle = (FlatStyle) ConstantLookup.GetInt(0);
        this.closeButton.Location = new Point(ConstantLookup.GetInt(450), ConstantLookup.GetInt(4));
        this.closeButton.Name = StringTable.GetString(78440);
        this.closeButton.Size = new Size(ConstantLookup.GetInt(47), ConstantLookup.GetInt(47));
        this.closeButton.TabIndex = ConstantLookup.GetInt(0);
        this.closeButton.UseVisualStyleBackColor = ConstantLookup.GetInt(0) != 0;
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        this.countdownLabel.BackColor = Color.WhiteSmoke;
        this.countdownLabel.Dock = (DockStyle) ConstantLookup.GetInt(1);
        this.countdownLabel.ForeColor = Color.Black;
        this.countdownLabel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        this.countdownLabel.Name = StringTable.GetString(78437);
        this.countdownLabel.Size = new Size(ConstantLookup.GetInt(109), ConstantLookup.GetInt(89));
        this.countdownLabel.TabIndex = ConstantLookup.GetInt(4);
        this.countdownLabel.Text = StringTable.GetString(78362);
        this.countdownLabel.TextAlign = (ContentAlignment) ConstantLookup.GetInt(40);
        this.countdownLabel.MouseDown += new MouseEventHandler(this.DragArea_MouseDown);
        this.stripPanel.BackColor = Color.FromArgb(ConstantLookup.GetInt(0), ConstantLookup.GetInt(124), ConstantLookup.GetInt(125));
        this.stripPanel.Dock = (DockStyle) ConstantLookup.GetInt(4);
        this.stripPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(374));
        this.stripPanel.Name = StringTable.GetString(78451);
        this.stripPanel.Size = new Size(ConstantLookup.GetInt(109), ConstantLookup.GetInt(22));
        this.stripPanel.TabIndex = ConstantLookup.GetInt(8);
        this.stripPanel.MouseDown += new MouseEventHandler(this.DragArea_MouseDown);
        this.messageLabel.Anchor = (AnchorStyles) ConstantLookup.GetInt(24);
        this.messageLabel.AutoSize = ConstantLookup.GetInt(1) != 0;
        this.messageLabel.BackColor = Color.White;
        this.messageLabel.Font = new Font(StringTable.GetString(78414), ConstantLookup.GetFloat(6), (FontStyle) ConstantLookup.GetInt(0), (GraphicsUnit) ConstantLookup.GetInt(8), (byte) ConstantLookup.GetInt(0));
        this.messageLabel.ForeColor = Color.DarkRed;
        this.messageLabel.Location = new Point(ConstantLookup.GetInt(24), ConstantLookup.GetInt(184));
        this.messageLabel.MaximumSize = new Size(ConstantLookup.GetInt(538), ConstantLookup.GetInt(0));
        this.messageLabel.Name = StringTable.GetString(78344);
        this.messageLabel.Size = new Size(ConstantLookup.GetInt(63), ConstantLookup.GetInt(28));
        this.messageLabel.TabIndex = ConstantLookup.GetInt(1);
        this.messageLabel.Text = StringTable.GetString(78806);
        this.messageLabel.TextAlign = (ContentAlignment) ConstantLookup.GetInt(27);
        this.messageLabel.MouseDown += new MouseEventHandler(this.DragArea_MouseDown);
        this.AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
        this.AutoScaleMode = (AutoScaleMode) ConstantLookup.GetInt(1);
        this.ClientSize = new Size(ConstantLookup.GetInt(390), ConstantLookup.GetInt(282));
        this.Controls.Add((Control) this.mainPanel);
        this.FormBorderStyle = (FormBorderStyle) ConstantLookup.GetInt(0);
        this.Name = StringTable.GetString(78393);
        this.ShowIcon = ConstantLookup.GetInt(0) != 0;
        this.ShowInTaskbar = ConstantLookup.GetInt(0) != 0;
        this.StartPosition = (FormStartPosition) ConstantLookup.GetInt(1);
        this.Text = StringTable.GetString(78456);
        this.Shown += new EventHandler(this.CountdownForm_Shown);
        this.mainPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
        this.mainPanel.PerformLayout();
        this.ResumeLayout(ConstantLookup.GetInt(0) != 0);
    }
}
