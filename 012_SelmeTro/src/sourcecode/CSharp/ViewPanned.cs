/*
 * Shows a draggable control with a header bar, holding a message label and a close button, above a
 * scrolling panel that lists one StatusPanel per ClientProfile. SetMessage sets the label text and
 * tooltip. ShowItems rebuilds the list in ascending scale order and resizes the control to fit, up
 * to a cap. Dragging on the header, the label or the control body moves the control, and the close
 * button hides and disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal sealed class NotificationPanel : UserControl
{
    private Point dragStart;
    private Panel itemsPanel;
    private Panel headerPanel;
    private Button closeButton;
    private ToolTip toolTip;
    private IContainer components;
    private Label messageLabel;

    public NotificationPanel()
    {
        this.InitializeComponent();
        this.ResizeRedraw = EmbeddedDataReader.GetInt(1) != 0;
    }

    public void SetMessage(string message)
    {
        this.messageLabel.Text = message.Replace((char)EmbeddedDataReader.GetInt(35), (char)EmbeddedDataReader.GetInt(43)).Replace((char)EmbeddedDataReader.GetInt(31), (char)EmbeddedDataReader.GetInt(43));
        this.toolTip.SetToolTip(this.messageLabel, this.messageLabel.Text);
    }

    public void ShowItems(IList<ClientProfile> items)
    {
        this.itemsPanel.Controls.Clear();
        // Height starts at the header's height plus a margin, then grows by each item's height
        // before Math.Min caps it.
        int num = this.headerPanel.Height + EmbeddedDataReader.GetInt(4);
        foreach (ClientProfile current in items.OrderBy(item => item.GetScale()))
        {
            StatusPanel statusPanel = new StatusPanel(current.GetScale() * 100, current.GetLabel(), current.GetHost());
            this.itemsPanel.Controls.Add(statusPanel);
            statusPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(1);
            num += statusPanel.Height;
        }
        this.Height = Math.Min(num, EmbeddedDataReader.GetInt(244));
    }

    public void Dismiss()
    {
        this.Hide();
        base.Dispose();
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        this.itemsPanel = new Panel();
        this.headerPanel = new Panel();
        this.closeButton = new Button();
        this.messageLabel = new Label();
        this.toolTip = new ToolTip(this.components);
        this.headerPanel.SuspendLayout();
        this.SuspendLayout();
        this.itemsPanel.AutoScroll = EmbeddedDataReader.GetInt(1) != 0;
        this.itemsPanel.BackColor = SystemColors.Control;
        this.itemsPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(25);
        this.itemsPanel.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(92));
        this.itemsPanel.Name = StringLookup.fh(17547);
        this.itemsPanel.Size = new Size(EmbeddedDataReader.GetInt(348), EmbeddedDataReader.GetInt(349));
        this.itemsPanel.TabIndex = EmbeddedDataReader.GetInt(8);
        this.headerPanel.BackColor = Color.LightGray;
        this.headerPanel.Controls.Add(this.closeButton);
        this.headerPanel.Controls.Add(this.messageLabel);
        this.headerPanel.Dock = (DockStyle)EmbeddedDataReader.GetInt(1);
        this.headerPanel.Location = new Point(EmbeddedDataReader.GetInt(0), EmbeddedDataReader.GetInt(0));
        this.headerPanel.Name = StringLookup.fh(17631);
        this.headerPanel.Size = new Size(EmbeddedDataReader.GetInt(348), EmbeddedDataReader.GetInt(92));
        this.headerPanel.TabIndex = EmbeddedDataReader.GetInt(4);
        this.headerPanel.MouseDown += new MouseEventHandler(this.NotificationPanel_MouseDown);
        this.headerPanel.MouseMove += new MouseEventHandler(this.NotificationPanel_MouseMove);
        this.closeButton.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(52);
        this.closeButton.BackColor = Color.White;
        this.closeButton.FlatAppearance.BorderSize = EmbeddedDataReader.GetInt(0);
        this.closeButton.FlatStyle = (FlatStyle)EmbeddedDataReader.GetInt(0);
        this.closeButton.Image = (Image)SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap04();
        this.closeButton.Location = new Point(EmbeddedDataReader.GetInt(350), EmbeddedDataReader.GetInt(4));
        this.closeButton.Name = StringLookup.fh(17609);
        this.closeButton.Size = new Size(EmbeddedDataReader.GetInt(27), EmbeddedDataReader.GetInt(27));
        this.closeButton.TabIndex = EmbeddedDataReader.GetInt(0);
        this.closeButton.UseVisualStyleBackColor = EmbeddedDataReader.GetInt(0) != 0;
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        this.messageLabel.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(27);
        this.messageLabel.AutoEllipsis = EmbeddedDataReader.GetInt(1) != 0;
        this.messageLabel.ForeColor = SystemColors.ControlText;
        this.messageLabel.Location = new Point(EmbeddedDataReader.GetInt(1), EmbeddedDataReader.GetInt(8));
        this.messageLabel.Name = StringLookup.fh(17618);
        this.messageLabel.Size = new Size(EmbeddedDataReader.GetInt(164), EmbeddedDataReader.GetInt(31));
        this.messageLabel.TabIndex = EmbeddedDataReader.GetInt(1);
        this.messageLabel.Text = StringLookup.fh(17576);
        this.messageLabel.TextAlign = (ContentAlignment)EmbeddedDataReader.GetInt(30);
        this.messageLabel.MouseDown += new MouseEventHandler(this.NotificationPanel_MouseDown);
        this.messageLabel.MouseMove += new MouseEventHandler(this.NotificationPanel_MouseMove);
        this.BackColor = Color.White;
        this.BorderStyle = (BorderStyle)EmbeddedDataReader.GetInt(1);
        this.Controls.Add(this.itemsPanel);
        this.Controls.Add(this.headerPanel);
        this.Font = new Font("Microsoft Sans Serif", EmbeddedDataReader.GetFloat(6), (FontStyle)EmbeddedDataReader.GetInt(0), (GraphicsUnit)EmbeddedDataReader.GetInt(8), (byte)EmbeddedDataReader.GetInt(0));
        this.Name = "Mini Map";
        this.Size = new Size(EmbeddedDataReader.GetInt(348), EmbeddedDataReader.GetInt(348));
        this.MouseDown += new MouseEventHandler(this.NotificationPanel_MouseDown);
        this.MouseMove += new MouseEventHandler(this.NotificationPanel_MouseMove);
        this.headerPanel.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
        this.ResumeLayout(EmbeddedDataReader.GetInt(0) != 0);
    }

    private void NotificationPanel_MouseDown(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == EmbeddedDataReader.GetInt(215))
        {
            // The grab point is stored relative to the control that raised the event.
            this.dragStart = e.Location;
        }
    }

    private void NotificationPanel_MouseMove(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == EmbeddedDataReader.GetInt(215))
        {
            // Offsetting by the distance from the grab point keeps the same spot of the control
            // under the cursor while dragging.
            base.Left = e.X + base.Left - this.dragStart.X;
            base.Top = e.Y + base.Top - this.dragStart.Y;
        }
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        this.Dismiss();
    }
}
