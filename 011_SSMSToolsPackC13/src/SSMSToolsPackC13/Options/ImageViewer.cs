/*
 * A user control that draws a horizontal bar whose filled part stands for a fraction and lets the
 * user set that fraction by clicking or dragging. In view mode 2, mouse clicks instead step
 * through a fixed list of preset values. The mouse handlers update sliderPosition and zoom, and
 * Refresh repaints the bar. Mouse-up, or a preset click, then raises ViewChanged with the current
 * zoom and mode, and the tooltip text follows the mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

internal sealed partial class ImageViewer : UserControl
{
	internal ImageViewer()
	{
		// This must run first because the slider panel has to exist before its width is read; with
		// the designer width of 97 and a starting zoom of 0.01, the position rounds to 1.
		this.InitializeComponent();
		this.sliderPosition = Convert.ToInt32((double)this.slider.Width * this.GetZoom());
		this.dragging = false;
		this.h();
		this.SetViewMode(1);
	}

	internal event EventHandler<ZoomChangedArgs> ViewChanged;

	internal double GetZoom()
	{
		return this.zoom;
	}

	private void SetZoom(double value)
	{
		this.zoom = value;
	}

	internal int GetViewMode()
	{
		return this.viewMode;
	}

	internal void SetViewMode(int value)
	{
		this.viewMode = value;
	}

	internal void ApplyZoom(double value)
	{
		// Clamps to 0.01–1.0, so 1.7 becomes 1.0 and 0 becomes 0.01; the bar position is then
		// rescaled from the clamped value.
		this.SetZoom(Math.Min(Math.Max(value, 0.01), 1.0));
		this.UpdateToolTip();
		this.sliderPosition = Convert.ToInt32(this.GetZoom() * (double)this.slider.Width);
		if (this.GetViewMode() == 2)
		{
			this.slider.BackgroundImage = ScaledFormatter.e(this.GetZoom());
		}
		this.Refresh();
	}

	private void UpdateToolTip()
	{
		if (this.GetViewMode() == 2)
		{
			this.toolTip.SetToolTip(this.slider, ScaledFormatter.a(this.GetZoom()));
		}
		else if (this.GetViewMode() == 1)
		{
			this.toolTip.SetToolTip(this.slider, "Add " + ScaledFormatter.FormatScaled(this.GetZoom()));
		}
		else if (this.GetViewMode() == 3)
		{
			this.toolTip.SetToolTip(this.slider, "Remove " + ScaledFormatter.FormatScaled(this.GetZoom()));
		}
	}

	private void RaiseViewChanged()
	{
		this.UpdateToolTip();
		this.ViewChanged(this, new ZoomChangedArgs(this.GetZoom(), this.GetViewMode()));
	}

	private void OnSliderMouseDown(object sender, MouseEventArgs e)
	{
		if (this.GetViewMode() == 2)
		{
			if (e.Button == MouseButtons.Left)
			{
				// A left click moves forward through 0.1, 0.25 and 0.5, wrapping from 0.5 back to
				// 0.1; a right click moves backward and wraps from 0.1 to 0.5. Other buttons keep
				// the index but still reapply the zoom and raise the event.
				if (this.presetIndex == this.presetZooms.Count - 1)
				{
					this.presetIndex = 0;
				}
				else
				{
					this.presetIndex++;
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				if (this.presetIndex == 0)
				{
					this.presetIndex = this.presetZooms.Count - 1;
				}
				else
				{
					this.presetIndex--;
				}
			}
			this.SetZoom(this.presetZooms[this.presetIndex]);
			this.slider.BackgroundImage = ScaledFormatter.e(this.GetZoom());
			this.RaiseViewChanged();
			return;
		}
		// Outside mode 2, the image set in preset mode is cleared and a drag starts at the click
		// point.
		this.slider.BackgroundImage = null;
		this.dragging = true;
		this.sliderPosition = e.X;
		this.Refresh();
	}

	private void OnSliderMouseUp(object sender, MouseEventArgs e)
	{
		this.dragging = false;
		if (this.GetViewMode() == 2)
		{
			return;
		}
		Panel panel = sender as Panel;
		// The position is clamped to the panel, so with width 97 an e.X of 200 gives 96 and a zoom
		// of 96/97 ≈ 0.99, and an e.X of -5 gives a zoom of 0.
		this.sliderPosition = Math.Min(Math.Max(e.X, 0), panel.Width - 1);
		this.SetZoom((double)this.sliderPosition * 1.0 / (double)panel.Width);
		this.Refresh();
		this.RaiseViewChanged();
	}

	private void OnSliderMouseMove(object sender, MouseEventArgs e)
	{
		if (this.dragging && this.GetViewMode() != 2)
		{
			Panel panel = sender as Panel;
			// The zoom uses the position stored by the previous event, before this move's clamp
			// updates it.
			this.SetZoom((double)this.sliderPosition * 1.0 / (double)panel.Width);
			if (e.X < 0)
			{
				this.sliderPosition = 0;
			}
			else if (e.X > panel.Width - 1)
			{
				this.sliderPosition = panel.Width - 1;
			}
			else
			{
				this.sliderPosition = e.X;
			}
			this.Refresh();
		}
	}

	private void OnSliderPaint(object sender, PaintEventArgs e)
	{
		if (this.GetViewMode() == 2)
		{
			return;
		}
		Panel panel = sender as Panel;
		Brush brush = Brushes.DarkRed;
		// Colour bands: below 0.11 is green, 0.11 up to 0.25 is orange, and anything higher is
		// dark red.
		if (this.GetZoom() < 0.11)
		{
			brush = Brushes.DarkGreen;
		}
		else if (this.GetZoom() >= 0.11 && this.GetZoom() < 0.25)
		{
			brush = Brushes.DarkOrange;
		}
		// White fills from the left edge up to sliderPosition, and the band colour fills the rest.
		Rectangle rectangle = new Rectangle(0, 0, this.sliderPosition, panel.Height);
		Rectangle rectangle2 = new Rectangle(this.sliderPosition, 0, panel.Width - this.sliderPosition, panel.Height);
		e.Graphics.FillRectangle(Brushes.White, rectangle);
		e.Graphics.FillRectangle(brush, rectangle2);
		if (this.hovering)
		{
			Rectangle rectangle3 = new Rectangle(this.sliderPosition, 0, 1, panel.Height);
			brush = Brushes.Black;
			// At full zoom the marker sits at width − 3 rather than at sliderPosition.
			if (this.GetZoom() >= 1.0)
			{
				rectangle3 = new Rectangle(panel.Width - 3, 0, 1, panel.Height);
			}
			e.Graphics.FillRectangle(brush, rectangle3);
		}
	}

	private void OnSliderMouseEnter(object sender, EventArgs e)
	{
		this.hovering = true;
		this.Refresh();
	}

	private void OnSliderMouseLeave(object sender, EventArgs e)
	{
		this.hovering = false;
		this.Refresh();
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
		this.components = new global::System.ComponentModel.Container();
		this.slider = new Panel();
		this.toolTip = new ToolTip(this.components);
		this.SuspendLayout();
		this.slider.BackColor = Color.White;
		this.slider.BorderStyle = BorderStyle.FixedSingle;
		this.slider.Dock = DockStyle.Fill;
		this.slider.Location = new Point(0, 0);
		this.slider.Name = "slider";
		this.slider.Size = new Size(97, 30);
		this.slider.TabIndex = 1;
		this.slider.MouseUp += this.OnSliderMouseUp;
		this.slider.MouseEnter += this.OnSliderMouseEnter;
		this.slider.MouseLeave += this.OnSliderMouseLeave;
		this.slider.MouseMove += this.OnSliderMouseMove;
		this.slider.MouseDown += this.OnSliderMouseDown;
		this.slider.Paint += this.OnSliderPaint;
		this.toolTip.AutoPopDelay = 5000;
		this.toolTip.InitialDelay = 1000;
		this.toolTip.ReshowDelay = 100;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.White;
		this.Controls.Add(this.slider);
		this.DoubleBuffered = true;
		this.Name = "NTslider";
		this.Size = new Size(97, 30);
		this.ResumeLayout(false);
	}

	private bool dragging;

	private int sliderPosition;

	private IList<double> presetZooms = new List<double>
	{
		0.1,
		0.25,
		0.5
	};

	private int presetIndex = 1;

	private bool hovering;

	private double zoom = 0.01;

	/// <summary>
	/// The constructor overwrites this starting value with mode 1.
	/// </summary>
	private int viewMode = 4;

	private global::System.ComponentModel.IContainer components;

	private Panel slider;

	private ToolTip toolTip;
}
