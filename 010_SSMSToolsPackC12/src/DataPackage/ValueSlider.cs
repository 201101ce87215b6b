/*
 * A horizontal slider control that keeps a value from 0 to 1, shows it as a split bar with a
 * tooltip, and reports changes to subscribers. In mode 3 it does not drag: clicks step through a
 * list of preset values. In the other modes the value follows the mouse. The mouse handlers keep
 * the value and the marker pixel in step, and Refresh triggers the paint handler, which reads
 * both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

internal sealed partial class ValueSlider : UserControl
{
    /// <summary>
    /// True only between a mouse-down and a mouse-up outside mode 3, so moves update the marker
    /// only while the button is held.
    /// </summary>
    private bool dragging;

    /// <summary>
    /// Pixel column of the boundary between the white part and the coloured part of the bar.
    /// </summary>
    private int markerX;

    /// <summary>
    /// Preset values cycled through in mode 3. stepIndex must stay within 0 to Count-1.
    /// </summary>
    private IList<double> steps;

    private int stepIndex;

    /// <summary>
    /// Set by enter/leave. The black marker line is drawn only while this is true.
    /// </summary>
    private bool mouseInside;

    private EventHandler<ToleranceChangedArgs> valueChanged;

    private double value;

    /// <summary>
    /// Selects behaviour: 3 is click-to-step, 1 and 8 change only the tooltip prefix, and other
    /// values drag with no tooltip update.
    /// </summary>
    private int mode;

    private IContainer components;

    private Panel pnlSlide;

    private ToolTip toolTip;

    internal ValueSlider()
    {
        InitializeComponent();
        h();
        dragging = false;
        // Places the marker at the pixel matching the current value, for example 0.5 on a 97-pixel
        // panel gives 49.
        markerX = Convert.ToInt32(pnlSlide.Width * GetValue());
        SetMode(1);
    }

    /// <summary>
    /// Lock-free add: if another thread replaced the delegate between the read and CompareExchange,
    /// the loop retries with the newer value so no subscriber is lost.
    /// </summary>
    internal void AddValueChanged(EventHandler<ToleranceChangedArgs> handler)
    {
        EventHandler<ToleranceChangedArgs> eventHandler = valueChanged;
        EventHandler<ToleranceChangedArgs> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler<ToleranceChangedArgs> combined = (EventHandler<ToleranceChangedArgs>)Delegate.Combine(eventHandler2, handler);
            eventHandler = Interlocked.CompareExchange(ref valueChanged, combined, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    /// <summary>
    /// Same retry loop as AddValueChanged, but it removes the handler.
    /// </summary>
    internal void RemoveValueChanged(EventHandler<ToleranceChangedArgs> handler)
    {
        EventHandler<ToleranceChangedArgs> eventHandler = valueChanged;
        EventHandler<ToleranceChangedArgs> eventHandler2;
        do
        {
            eventHandler2 = eventHandler;
            EventHandler<ToleranceChangedArgs> remaining = (EventHandler<ToleranceChangedArgs>)Delegate.Remove(eventHandler2, handler);
            eventHandler = Interlocked.CompareExchange(ref valueChanged, remaining, eventHandler2);
        }
        while (eventHandler != eventHandler2);
    }

    internal double GetValue()
    {
        return value;
    }

    private void SetValue(double newValue)
    {
        value = newValue;
    }

    internal int GetMode()
    {
        return mode;
    }

    internal void SetMode(int newMode)
    {
        mode = newMode;
    }

    /// <summary>
    /// Clamps to the range 0 to 1 (1.4 becomes 1.0, -0.2 becomes 0) and moves the marker. It never
    /// raises the change event, so subscribers only hear about user input.
    /// </summary>
    internal void SetValueClamped(double newValue)
    {
        SetValue(Math.Min(Math.Max(newValue, 0.0), 1.0));
        UpdateToolTip();
        markerX = Convert.ToInt32(GetValue() * ((double)pnlSlide.Width));
        if (GetMode() == 3)
        {
            pnlSlide.BackgroundImage = ScaleFormatter.e(GetValue());
        }
        Refresh();
    }

    private void UpdateToolTip()
    {
        if (GetMode() == 3)
        {
            toolTip.SetToolTip(pnlSlide, ScaleFormatter.a(GetValue()));
            return;
        }
        if (GetMode() == 1)
        {
            toolTip.SetToolTip(pnlSlide, "Color:" + ScaleFormatter.ToScaledText(GetValue()));
            return;
        }
        if (GetMode() == 8)
        {
            toolTip.SetToolTip(pnlSlide, "Hue:" + ScaleFormatter.ToScaledText(GetValue()));
        }
    }

    /// <summary>
    /// Refreshes the tooltip first so it matches the value the subscribers receive.
    /// </summary>
    private void RaiseValueChanged()
    {
        UpdateToolTip();
        if (valueChanged != null)
        {
            valueChanged(this, new ToleranceChangedArgs(GetValue(), GetMode()));
        }
    }

    private void OnPanelMouseDown(object sender, MouseEventArgs e)
    {
        if (GetMode() == 3)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Left click advances and wraps from the last step to the first.
                if (stepIndex == steps.Count - 1)
                {
                    stepIndex = 0;
                }
                else
                {
                    stepIndex++;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Right click goes back and wraps from the first step to the last.
                if (stepIndex == 0)
                {
                    stepIndex = steps.Count - 1;
                }
                else
                {
                    stepIndex--;
                }
            }
            SetValue(steps[stepIndex]);
            pnlSlide.BackgroundImage = ScaleFormatter.e(GetValue());
            RaiseValueChanged();
        }
        else
        {
            // Clears any step-mode image so the painted bar is visible during dragging.
            pnlSlide.BackgroundImage = null;
            dragging = true;
            markerX = e.X;
            Refresh();
        }
    }

    private void OnPanelMouseUp(object sender, MouseEventArgs e)
    {
        dragging = false;
        if (GetMode() != 3)
        {
            Panel obj = sender as Panel;
            // Clamps to the panel, so on a 97-pixel panel a release at x=120 gives value 1.0 and a
            // release at x=-5 gives 0. The value is committed here.
            markerX = Math.Min(Math.Max(e.X, 0), obj.Width);
            SetValue((double)markerX * 1.0 / (double)obj.Width);
            Refresh();
            RaiseValueChanged();
        }
    }

    private void OnPanelMouseMove(object sender, MouseEventArgs e)
    {
        if (dragging && GetMode() != 3)
        {
            Panel obj = sender as Panel;
            // Value comes from the marker position before this move updates it.
            SetValue((double)markerX * 1.0 / (double)obj.Width);
            if (e.X < 0)
            {
                markerX = 0;
            }
            else
            {
                int num = e.X;
                int width = obj.Width;
                if (num > width - 1)
                {
                    markerX = obj.Width - 1;
                }
                else
                {
                    markerX = e.X;
                }
            }
            Refresh();
        }
    }

    private void OnPanelPaint(object sender, PaintEventArgs e)
    {
        if (GetMode() == 3)
        {
            return;
        }
        Panel panel = sender as Panel;
        Brush brush = Brushes.DarkRed;
        // Below 0.5 is green, 0.5 up to 2/3 is orange, and the rest is dark red. For example,
        // 48/97 ≈ 0.495 paints green.
        if (GetValue() < 0.5)
        {
            brush = Brushes.DarkGreen;
        }
        else if (GetValue() >= 0.5 && GetValue() < 2.0 / 3.0)
        {
            brush = Brushes.DarkOrange;
        }
        Rectangle rectangle = new Rectangle(0, 0, markerX, panel.Height);
        Rectangle rectangle2 = new Rectangle(markerX, 0, panel.Width - markerX, panel.Height);
        e.Graphics.FillRectangle(Brushes.White, rectangle);
        e.Graphics.FillRectangle(brush, rectangle2);
        if (!mouseInside)
        {
            return;
        }
        Rectangle rectangle3 = new Rectangle(markerX, 0, 1, panel.Height);
        brush = Brushes.Black;
        if (GetValue() >= 1.0)
        {
            // At the maximum, the marker is drawn 8 pixels in from the right edge so that it stays
            // visible.
            rectangle3 = new Rectangle(panel.Width - 8, 0, 1, panel.Height);
        }
        e.Graphics.FillRectangle(brush, rectangle3);
    }

    private void OnPanelMouseEnter(object sender, EventArgs e)
    {
        mouseInside = true;
        Refresh();
    }

    private void OnPanelMouseLeave(object sender, EventArgs e)
    {
        mouseInside = false;
        Refresh();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            // The container owns the tooltip, so disposing it also releases the tooltip.
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        toolTip = new ToolTip(components);
        SuspendLayout();
        pnlSlide = new Panel();
        pnlSlide.BackColor = Color.White;
        pnlSlide.BorderStyle = BorderStyle.FixedSingle;
        pnlSlide.Dock = DockStyle.Fill;
        pnlSlide.Location = new Point(0, 0);
        pnlSlide.Name = "pnlSlide";
        pnlSlide.Size = new Size(97, 30);
        pnlSlide.TabIndex = 1;
        pnlSlide.MouseMove += OnPanelMouseMove;
        pnlSlide.MouseDown += OnPanelMouseDown;
        pnlSlide.MouseUp += OnPanelMouseUp;
        pnlSlide.MouseEnter += OnPanelMouseEnter;
        pnlSlide.MouseLeave += OnPanelMouseLeave;
        pnlSlide.Paint += OnPanelPaint;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        Controls.Add(pnlSlide);
        DoubleBuffered = true;
        Name = "ColorBar";
        Size = new Size(97, 30);
        toolTip.AutoPopDelay = 10000;
        toolTip.InitialDelay = 500;
        toolTip.ReshowDelay = 100;
        ResumeLayout(performLayout: false);
    }
}
