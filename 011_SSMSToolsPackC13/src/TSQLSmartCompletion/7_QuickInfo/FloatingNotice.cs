/*
 * A floating panel with a header (title and close button) above a panel of indicator rows.
 * ShowItems rebuilds the rows in weight order and sizes the control to fit, up to a cap. A press
 * on the header, the title or the control itself records a grab point, and each later move with
 * that button shifts the control. Closing hides and disposes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;

internal sealed class FloatingNotice : UserControl
{
    /// <summary>
    /// Pointer position from the last matching mouse down, used as the offset for each move.
    /// </summary>
    private Point dragStart;

    private Panel itemsPanel;

    private Panel headerPanel;

    private Button closeButton;

    private ToolTip toolTip;

    private IContainer components;

    private Label titleLabel;

    public FloatingNotice()
    {
        InitializeComponent();
        ResizeRedraw = (TableAccessor.IntAt(1) != 0);
    }

    public void SetTitle(string title)
    {
        // The tooltip repeats the altered title.
        titleLabel.Text = title.Replace((char)TableAccessor.IntAt(32), (char)TableAccessor.IntAt(40)).Replace((char)TableAccessor.IntAt(28), (char)TableAccessor.IntAt(40));
        toolTip.SetToolTip(titleLabel, titleLabel.Text);
    }

    public void ShowItems(IList<LabeledSample> items)
    {
        // Old rows are removed before the new ones are added.
        itemsPanel.Controls.Clear();
        int totalHeight = headerPanel.Height + TableAccessor.IntAt(4);
        foreach (LabeledSample sample in items.OrderBy(item => item.GetWeight()))
        {
            C13StatusIndicator indicator = new C13StatusIndicator(sample.GetWeight(), sample.GetLabel(), sample.GetCode());
            itemsPanel.Controls.Add(indicator);
            indicator.Dock = (DockStyle)TableAccessor.IntAt(1);
            totalHeight += indicator.Height;
        }
        // Example: header 30, margin 4, three rows of 20 gives 94, kept unless the cap is lower.
        Height = Math.Min(totalHeight, TableAccessor.IntAt(240));
    }

    public void Dismiss()
    {
        Hide();
        // After Dismiss the control is disposed, so it cannot be shown again.
        Dispose();
    }

    private void InitializeComponent()
    {
        components = new Container();
        itemsPanel = new Panel();
        headerPanel = new Panel();
        closeButton = new Button();
        titleLabel = new Label();
        toolTip = new ToolTip(components);
        headerPanel.SuspendLayout();
        this.SuspendLayout();

        itemsPanel.AutoScroll = (TableAccessor.IntAt(1) != 0);
        itemsPanel.BackColor = SystemColors.Control;
        itemsPanel.Dock = (DockStyle)TableAccessor.IntAt(22);
        itemsPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(89));
        itemsPanel.Name = StringTable.fh(11285);
        itemsPanel.Size = new Size(TableAccessor.IntAt(346), TableAccessor.IntAt(347));
        itemsPanel.TabIndex = TableAccessor.IntAt(8);

        headerPanel.BackColor = Color.LightGray;
        headerPanel.Controls.Add(closeButton);
        headerPanel.Controls.Add(titleLabel);
        headerPanel.Dock = (DockStyle)TableAccessor.IntAt(1);
        headerPanel.Location = new Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
        headerPanel.Name = StringTable.fh(11511);
        headerPanel.Size = new Size(TableAccessor.IntAt(346), TableAccessor.IntAt(89));
        headerPanel.TabIndex = TableAccessor.IntAt(4);
        headerPanel.MouseDown += OnDragMouseDown;
        headerPanel.MouseMove += OnDragMouseMove;

        closeButton.Anchor = (AnchorStyles)TableAccessor.IntAt(49);
        closeButton.BackColor = Color.White;
        closeButton.FlatAppearance.BorderSize = TableAccessor.IntAt(0);
        closeButton.FlatStyle = (FlatStyle)TableAccessor.IntAt(0);
        closeButton.Image = Resources.GetBitmapD();
        closeButton.Location = new Point(TableAccessor.IntAt(348), TableAccessor.IntAt(4));
        closeButton.Name = StringTable.fh(11489);
        closeButton.Size = new Size(TableAccessor.IntAt(24), TableAccessor.IntAt(24));
        closeButton.TabIndex = TableAccessor.IntAt(0);
        closeButton.UseVisualStyleBackColor = (TableAccessor.IntAt(0) != 0);
        closeButton.Click += OnCloseButtonClick;

        titleLabel.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
        titleLabel.AutoEllipsis = (TableAccessor.IntAt(1) != 0);
        titleLabel.ForeColor = SystemColors.ControlText;
        titleLabel.Location = new Point(TableAccessor.IntAt(1), TableAccessor.IntAt(8));
        titleLabel.Name = StringTable.fh(11496);
        titleLabel.Size = new Size(TableAccessor.IntAt(161), TableAccessor.IntAt(28));
        titleLabel.TabIndex = TableAccessor.IntAt(1);
        titleLabel.Text = StringTable.fh(11472);
        titleLabel.TextAlign = (ContentAlignment)TableAccessor.IntAt(27);
        titleLabel.MouseDown += OnDragMouseDown;
        titleLabel.MouseMove += OnDragMouseMove;

        BackColor = Color.White;
        BorderStyle = (BorderStyle)TableAccessor.IntAt(1);
        this.Controls.Add(itemsPanel);
        this.Controls.Add(headerPanel);
        Font = new Font(StringTable.fh(11518), TableAccessor.SingleAt(6), (FontStyle)TableAccessor.IntAt(0), (GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(0));
        Name = StringTable.fh(11453);
        Size = new Size(TableAccessor.IntAt(346), TableAccessor.IntAt(346));
        MouseDown += OnDragMouseDown;
        this.MouseMove += OnDragMouseMove;
        headerPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
        this.ResumeLayout(TableAccessor.IntAt(0) != 0);
    }

    private void OnDragMouseDown(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == TableAccessor.IntAt(211))
        {
            dragStart = e.Location;
        }
    }

    private void OnDragMouseMove(object sender, MouseEventArgs e)
    {
        if ((int)e.Button == TableAccessor.IntAt(211))
        {
            // Example: with Left 100, dragStart.X 10 and e.X 25, Left becomes 115.
            Left = e.X + Left - dragStart.X;
            Top = e.Y + Top - dragStart.Y;
        }
    }

    private void OnCloseButtonClick(object sender, EventArgs e)
    {
        Dismiss();
    }
}
