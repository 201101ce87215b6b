/*
 * Shows a bordered box with a gray header, holding a title and close button, over a scrolling
 * list. LoadItems refills the list from rows sorted by ascending amount and fits the height,
 * capped at 322. Left-dragging the header, title or box moves it, and closing hides and disposes
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;

internal sealed class ItemListControl : UserControl
{
	private Point dragPoint;
	private Panel legendPanel;
	private Panel detailsPanel;
	private Button closeBtn;
	private ToolTip toolTip;
	private IContainer components;
	private Label hintLabel;

	public ItemListControl()
	{
		this.InitializeComponent();
		this.ResizeRedraw = true;
	}

	public void SetTitle(string text)
	{
		// Two modifier characters become spaces, and the tooltip repeats the text because the
		// label cuts long titles with an ellipsis.
		this.hintLabel.Text = text.Replace('\u02bb', ' ').Replace('\u02b9', ' ');
		this.toolTip.SetToolTip((Control)this.hintLabel, this.hintLabel.Text);
	}

	public void LoadItems(IList<SummaryRow> options)
	{
		IEnumerator<SummaryRow> enumerator;
		SummaryRow current;
		this.detailsPanel.Controls.Clear();
		// Header height plus 4, then each row's height: an 87 header and three 30-pixel rows give
		// 181, and past 322 the list scrolls.
		int height = this.legendPanel.Height + 4;
		enumerator = options.OrderBy<SummaryRow, double>((Func<SummaryRow, double>)(option => option.GetAmount())).GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				current = enumerator.Current;
				StatusIndicator2 helpOption = new StatusIndicator2(current.GetAmount(), current.GetText(), current.GetDetail());
				helpOption.Dock = DockStyle.Top;
				int num = height;
				Control control = (Control)helpOption;
				int height2 = control.Height;
				height = num + height2;
				((Control)this.detailsPanel).Controls.Add((Control)helpOption);
			}
		}
		finally
		{
			if (enumerator != null)
				enumerator.Dispose();
		}
		this.Height = Math.Min(height, 322);
	}

	public void CloseForm()
	{
		this.Hide();
		this.Dispose();
	}

	private void InitializeComponent()
	{
		this.components = (IContainer)new System.ComponentModel.Container();
		this.detailsPanel = new Panel();
		this.legendPanel = new Panel();
		this.closeBtn = new Button();
		this.hintLabel = new Label();
		this.toolTip = new ToolTip(this.components);
		this.legendPanel.SuspendLayout();
		((Control)this).SuspendLayout();
		this.detailsPanel.AutoScroll = true;
		((Control)this.detailsPanel).BackColor = SystemColors.Control;
		((Control)this.detailsPanel).Dock = DockStyle.Top;
		((Control)this.detailsPanel).Location = new Point(0, 87);
		((Control)this.detailsPanel).Name = "detailsPanel";
		((Control)this.detailsPanel).Size = new Size(322, 235);
		((Control)this.detailsPanel).TabIndex = 3;
		((Control)this.legendPanel).BackColor = Color.LightGray;
		((Control)this.legendPanel).Controls.Add((Control)this.closeBtn);
		((Control)this.legendPanel).Controls.Add((Control)this.hintLabel);
		((Control)this.legendPanel).Dock = DockStyle.Top;
		((Control)this.legendPanel).Location = new Point(0, 0);
		((Control)this.legendPanel).Name = "legendPanel";
		((Control)this.legendPanel).Size = new Size(322, 87);
		((Control)this.legendPanel).TabIndex = 4;
		((Control)this.legendPanel).MouseDown += new MouseEventHandler(this.RegisterDragPoint);
		((Control)this.legendPanel).MouseMove += new MouseEventHandler(this.DragPanel);
		this.closeBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		((ButtonBase)this.closeBtn).BackColor = Color.White;
		this.closeBtn.FlatAppearance.BorderSize = 0;
		((ButtonBase)this.closeBtn).FlatStyle = FlatStyle.Flat;
		((ButtonBase)this.closeBtn).Image = (Image)Resources.GetBitmapD();
		((Control)this.closeBtn).Location = new Point(298, 4);
		((Control)this.closeBtn).Name = "closeBtn";
		((Control)this.closeBtn).Size = new Size(20, 20);
		((Control)this.closeBtn).TabIndex = 0;
		((ButtonBase)this.closeBtn).UseVisualStyleBackColor = false;
		((Control)this.closeBtn).Click += new EventHandler(this.CloseBtnClick);
		this.hintLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.hintLabel.AutoEllipsis = true;
		this.hintLabel.ForeColor = SystemColors.ControlText;
		((Control)this.hintLabel).Location = new Point(1, 3);
		((Control)this.hintLabel).Name = "hintLabel";
		((Control)this.hintLabel).Size = new Size(137, 21);
		((Control)this.hintLabel).TabIndex = 1;
		((Control)this.hintLabel).Text = "Hint text";
		this.hintLabel.TextAlign = ContentAlignment.MiddleLeft;
		((Control)this.hintLabel).MouseDown += new MouseEventHandler(this.RegisterDragPoint);
		((Control)this.hintLabel).MouseMove += new MouseEventHandler(this.DragPanel);
		this.BackColor = Color.White;
		this.BorderStyle = BorderStyle.FixedSingle;
		((Control)this).Controls.Add((Control)this.detailsPanel);
		((Control)this).Controls.Add((Control)this.legendPanel);
		((Control)this).Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		((Control)this).Name = "HelpBubble";
		((Control)this).Size = new Size(322, 322);
		((Control)this).MouseDown += new MouseEventHandler(this.RegisterDragPoint);
		((Control)this).MouseMove += new MouseEventHandler(this.DragPanel);
		((Control)this.legendPanel).ResumeLayout(false);
		((Control)this).ResumeLayout(false);
	}

	private void RegisterDragPoint(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
			return;
		this.dragPoint = e.Location;
	}

	private void DragPanel(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
			return;
		// Moves by the mouse's offset from the press point: pressed at x 10 and now at 15 shifts
		// Left by 5.
		this.Left = e.X + this.Left - this.dragPoint.X;
		this.Top = e.Y + this.Top - this.dragPoint.Y;
	}

	private void CloseBtnClick(object sender, EventArgs e) => this.CloseForm();
}
