/*
 * A WinForms control that shows a horizontal bar holding a fraction from 0 to 1 in the zoom field
 * and reports user changes to subscribers. In modes other than 2, pressing, dragging and releasing
 * the mouse moves a pixel marker, and zoom is derived from it as marker divided by panel width. In
 * mode 2, clicks instead cycle zoom through zoomLevels and set a background image. Every change
 * ends in Refresh, which repaints through DisplayPanel_Paint; RaiseValueChanged updates the
 * tooltip and invokes valueChanged with the current zoom and mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class SelmeTroImageViewer : UserControl
{
	/// <summary>
	/// Set by MouseDown and cleared by MouseUp, outside mode 2 only; MouseMove tracks the pointer
	/// only while it is set.
	/// </summary>
	private bool isDragging;

	/// <summary>
	/// Pixel x of the boundary between the white and coloured parts of the bar; kept in step with
	/// zoom (zoom × width).
	/// </summary>
	private int markerPosition;

	private IList<double> zoomLevels;

	/// <summary>
	/// Index into zoomLevels used in mode 2; it wraps at both ends.
	/// </summary>
	private int zoomIndex;

	private bool isMouseOver;

	private EventHandler<SampleEventArgs> valueChanged;

	private double zoom;

	private int displayMode;

	private IContainer components;

	private Panel displayPanel;

	private ToolTip toolTip;

	internal SelmeTroImageViewer()
	{
		this.InitializeComponent();
		this.h();
		this.isDragging = false;
		this.markerPosition = Convert.ToInt32(this.displayPanel.Width * this.GetZoom());
		this.SetDisplayMode(1);
	}

	/// <summary>
	/// Lock-free subscription: combine with the current delegate and retry if another thread
	/// replaced valueChanged between the read and CompareExchange.
	/// </summary>
	internal void AddValueChanged(EventHandler<SampleEventArgs> handler)
	{
		EventHandler<SampleEventArgs> eventHandler = this.valueChanged;
		EventHandler<SampleEventArgs> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler<SampleEventArgs> value = (EventHandler<SampleEventArgs>)Delegate.Combine(eventHandler2, handler);
			eventHandler = global::System.Threading.Interlocked.CompareExchange<EventHandler<SampleEventArgs>>(ref this.valueChanged, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	internal void RemoveValueChanged(EventHandler<SampleEventArgs> handler)
	{
		EventHandler<SampleEventArgs> eventHandler = this.valueChanged;
		EventHandler<SampleEventArgs> eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			EventHandler<SampleEventArgs> value = (EventHandler<SampleEventArgs>)Delegate.Remove(eventHandler2, handler);
			eventHandler = global::System.Threading.Interlocked.CompareExchange<EventHandler<SampleEventArgs>>(ref this.valueChanged, value, eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	internal double GetZoom()
	{
		return this.zoom;
	}

	private void SetZoom(double value)
	{
		this.zoom = value;
	}

	internal int GetDisplayMode()
	{
		return this.displayMode;
	}

	internal void SetDisplayMode(int mode)
	{
		this.displayMode = mode;
	}

	internal void ApplyZoom(double value)
	{
		// Clamps to [0, 1], e.g. 1.3 becomes 1.0 and -0.2 becomes 0.0. Unlike the mouse handlers,
		// this path does not raise valueChanged.
		this.SetZoom(Math.Min(Math.Max(value, 0.0), 1.0));
		this.UpdateToolTip();
		// E.g. width 200 and zoom 0.25 put the marker at pixel 50.
		this.markerPosition = Convert.ToInt32(this.GetZoom() * this.displayPanel.Width);
		if (this.GetDisplayMode() == 2)
		{
			this.displayPanel.BackgroundImage = ValueFormatter.e(this.GetZoom());
		}
		base.Refresh();
	}

	private void UpdateToolTip()
	{
		// Modes other than 1, 2 and 3 leave the existing tooltip unchanged.
		if (this.GetDisplayMode() == 2)
		{
			this.toolTip.SetToolTip(this.displayPanel, ValueFormatter.a(this.GetZoom()));
		}
		else if (this.GetDisplayMode() == 1)
		{
			this.toolTip.SetToolTip(this.displayPanel, StringLookup.fh(18405) + ValueFormatter.FormatValue(this.GetZoom()));
		}
		else if (this.GetDisplayMode() == 3)
		{
			this.toolTip.SetToolTip(this.displayPanel, StringLookup.fh(18376) + ValueFormatter.FormatValue(this.GetZoom()));
		}
	}

	private void RaiseValueChanged()
	{
		this.UpdateToolTip();
		this.valueChanged?.Invoke(this, new SampleEventArgs(this.GetZoom(), this.GetDisplayMode()));
	}

	private void DisplayPanel_MouseDown(object sender, MouseEventArgs e)
	{
		if (this.GetDisplayMode() == 2)
		{
			MouseButtons button = e.Button;
			// Left advances and right steps back, wrapping: with 4 levels, left at index 3 gives
			// 0, and right at 0 gives 3. Any other button keeps the index but still reapplies the
			// level and raises the event.
			if (button != MouseButtons.Left)
			{
				if (button == MouseButtons.Right)
				{
					if (this.zoomIndex == 0)
					{
						this.zoomIndex = this.zoomLevels.Count - 1;
					}
					else
					{
						this.zoomIndex--;
					}
				}
			}
			else if (this.zoomIndex == this.zoomLevels.Count - 1)
			{
				this.zoomIndex = 0;
			}
			else
			{
				this.zoomIndex++;
			}
			this.SetZoom(this.zoomLevels[this.zoomIndex]);
			this.displayPanel.BackgroundImage = ValueFormatter.e(this.GetZoom());
			this.RaiseValueChanged();
		}
		else
		{
			this.displayPanel.BackgroundImage = null;
			this.isDragging = true;
			// The marker jumps to the click, but zoom is only recomputed on move or release.
			this.markerPosition = e.X;
			this.Refresh();
		}
	}

	private void DisplayPanel_MouseUp(object sender, MouseEventArgs e)
	{
		this.isDragging = false;
		if (this.GetDisplayMode() != 2)
		{
			Panel panel = sender as Panel;
			// Clamped to [0, width-1], so mouse input keeps zoom below 1: width 200 and X 250 give
			// 199, so zoom is 0.995.
			this.markerPosition = Math.Max(0, Math.Min(e.X, panel.Width - 1));
			this.SetZoom((double)this.markerPosition * 1.0 / (double)panel.Width);
			this.Refresh();
			this.RaiseValueChanged();
		}
	}

	private void DisplayPanel_MouseMove(object sender, MouseEventArgs e)
	{
		if (this.isDragging && this.GetDisplayMode() != 2)
		{
			Panel panel = sender as Panel;
			if (e.X < 0)
			{
				this.markerPosition = 0;
			}
			else
			{
				this.markerPosition = Math.Min(e.X, panel.Width - 1);
			}
			this.SetZoom((double)this.markerPosition * 1.0 / (double)panel.Width);
			// Dragging only repaints; subscribers are notified once, on MouseUp.
			this.Refresh();
		}
	}

	private void DisplayPanel_Paint(object sender, PaintEventArgs e)
	{
		if (this.GetDisplayMode() != 2)
		{
			Panel panel = sender as Panel;
			Brush brush = Brushes.DarkRed;
			// Zoom below the first threshold paints green, below the second orange, otherwise red.
			if (this.GetZoom() < EmbeddedDataReader.GetDouble(6))
			{
				brush = Brushes.DarkGreen;
			}
			else if (this.GetZoom() >= EmbeddedDataReader.GetDouble(6) && this.GetZoom() < EmbeddedDataReader.GetDouble(3))
			{
				brush = Brushes.DarkOrange;
			}
			Rectangle rect = new Rectangle(0, 0, this.markerPosition, panel.Height);
			Rectangle rect2 = new Rectangle(this.markerPosition, 0, panel.Width - this.markerPosition, panel.Height);
			e.Graphics.FillRectangle(Brushes.White, rect);
			e.Graphics.FillRectangle(brush, rect2);
			if (this.isMouseOver)
			{
				Rectangle marker = new Rectangle(this.markerPosition, 0, 1, panel.Height);
				brush = Brushes.Black;
				// Zoom of 1.0 comes only from ApplyZoom; the marker would then sit at x = width,
				// so it is drawn at width-3 instead.
				if (this.GetZoom() >= 1.0)
				{
					marker = new Rectangle(panel.Width - 3, 0, 1, panel.Height);
				}
				e.Graphics.FillRectangle(brush, marker);
			}
		}
	}

	private void DisplayPanel_MouseEnter(object sender, EventArgs e)
	{
		this.isMouseOver = true;
		// The marker line is painted only while the pointer is over the panel, so each enter and
		// leave repaints.
		base.Refresh();
	}

	private void DisplayPanel_MouseLeave(object sender, EventArgs e)
	{
		this.isMouseOver = false;
		base.Refresh();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new Container();
		this.displayPanel = new Panel();
		this.toolTip = new ToolTip(this.components);
		this.SuspendLayout();
		this.displayPanel.BackColor = Color.White;
		this.displayPanel.BorderStyle = BorderStyle.FixedSingle;
		this.displayPanel.Dock = DockStyle.Fill;
		this.displayPanel.Location = new Point(0, 0);
		this.displayPanel.Name = StringLookup.fh(18366);
		this.displayPanel.Size = new Size(42, 8);
		this.displayPanel.TabIndex = 1;
		this.displayPanel.MouseUp += this.DisplayPanel_MouseUp;
		this.displayPanel.MouseEnter += this.DisplayPanel_MouseEnter;
		this.displayPanel.MouseMove += this.DisplayPanel_MouseMove;
		this.displayPanel.MouseDown += this.DisplayPanel_MouseDown;
		this.displayPanel.MouseLeave += this.DisplayPanel_MouseLeave;
		this.displayPanel.Paint += this.DisplayPanel_Paint;
		this.toolTip.AutoPopDelay = EmbeddedDataReader.GetInt(340);
		this.toolTip.InitialDelay = EmbeddedDataReader.GetInt(341);
		this.toolTip.ReshowDelay = 100;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.White;
		this.Controls.Add(this.displayPanel);
		this.DoubleBuffered = true;
		this.Name = StringLookup.fh(18359);
		this.Size = new Size(42, 8);
		this.ResumeLayout(false);
	}
}
