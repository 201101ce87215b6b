/*
 * A WinForms control that shows a double value as a bar split at a pixel marker. The value changes
 * by dragging in most display modes, or by stepping through a preset list with mouse buttons in
 * the mode equal to ResourceTables.IntAt(4). The mouse handlers share state: they update
 * markerPosition, value and isDragging, call Refresh so BarPanel_Paint redraws from that state,
 * and then raise valueChanged with the value and the mode. ApplyValue sets the value from outside
 * without raising the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed partial class ValueBar : System.Windows.Forms.UserControl
{
    private bool isDragging;
    /// <summary>
    /// Pixel x of the split between the white and the coloured parts of the bar; it is kept in step
    /// with value as value × panel width.
    /// </summary>
    private int markerPosition;
    private IList<double> presetValues;
    /// <summary>
    /// Position in presetValues; it wraps at both ends when stepped in preset mode.
    /// </summary>
    private int presetIndex;
    private bool isHovering;
    private EventHandler<SampleEventArgs> valueChanged;
    private double value;
    private int displayMode;
    private IContainer components;
    private Panel barPanel;
    private ToolTip toolTip;

    internal ValueBar()
    {
        this.InitializeComponent();
        this.InitializePresets();
        isDragging = false;
        // Runs after InitializeComponent because barPanel must exist before its width can be read.
        markerPosition = Convert.ToInt32(barPanel.Width * GetValue());
        SetDisplayMode(1);
    }

    internal void AddValueChanged(EventHandler<SampleEventArgs> handler)
    {
        // Lock-free subscribe: Delegate.Combine builds a new delegate, and CompareExchange stores
        // it only if no other thread replaced the field since it was read; otherwise the loop
        // retries with the newer value.
        EventHandler<SampleEventArgs> eventHandler = this.valueChanged;
        while (true)
        {
            EventHandler<SampleEventArgs> eventHandler2 = eventHandler;
            EventHandler<SampleEventArgs> value = (EventHandler<SampleEventArgs>)Delegate.Combine(eventHandler2, handler);
            eventHandler = Interlocked.CompareExchange<EventHandler<SampleEventArgs>>(ref this.valueChanged, value, eventHandler2);
            if ((object)eventHandler == (object)eventHandler2)
            {
                return;
            }
        }
    }

    internal void RemoveValueChanged(EventHandler<SampleEventArgs> handler)
    {
        // Same compare-and-retry loop as AddValueChanged, with Delegate.Remove in place of
        // Delegate.Combine.
        EventHandler<SampleEventArgs> eventHandler = this.valueChanged;
        while (true)
        {
            EventHandler<SampleEventArgs> eventHandler2 = eventHandler;
            EventHandler<SampleEventArgs> value = (EventHandler<SampleEventArgs>)Delegate.Remove(eventHandler2, handler);
            eventHandler = Interlocked.CompareExchange<EventHandler<SampleEventArgs>>(ref this.valueChanged, value, eventHandler2);
            if ((object)eventHandler == (object)eventHandler2)
            {
                return;
            }
        }
    }

    internal double GetValue() => this.value;

    private void SetValue(double newValue) => this.value = newValue;

    internal int GetDisplayMode() => this.displayMode;

    internal void SetDisplayMode(int mode) => this.displayMode = mode;

    internal void ApplyValue(double newValue)
    {
        // Clamps between DoubleAt(3) and DoubleAt(6), then maps the value to pixels, e.g. 0.25 on
        // a 200-pixel panel puts the marker at 50 if 0.25 lies within the bounds.
        SetValue(Math.Min(Math.Max(newValue, ResourceTables.DoubleAt(3)), ResourceTables.DoubleAt(6)));
        UpdateToolTip();
        var width = barPanel.Width;
        markerPosition = Convert.ToInt32(GetValue() * width);
        if (GetDisplayMode() == ResourceTables.IntAt(4))
        {
            barPanel.BackgroundImage = ValueFormatter.e(GetValue());
        }
        Refresh();
    }

    private void UpdateToolTip()
    {
        // Display modes that match no branch leave the previous tooltip text in place.
        if (GetDisplayMode() == ResourceTables.IntAt(4))
        {
            toolTip.SetToolTip(barPanel, ValueFormatter.a(GetValue()));
        }
        else if (GetDisplayMode() == 1)
        {
            toolTip.SetToolTip(barPanel, "Brightness %: " + ValueFormatter.FormatScaled(GetValue()));
        }
        else if (GetDisplayMode() == ResourceTables.IntAt(18))
        {
            toolTip.SetToolTip(barPanel, $"Overlay %: {ValueFormatter.FormatScaled(GetValue())}");
        }
    }

    private void RaiseValueChanged()
    {
        // The tooltip is refreshed first so that its text matches the value sent to subscribers.
        UpdateToolTip();
        this.valueChanged(this, new SampleEventArgs(this.GetValue(), this.GetDisplayMode()));
    }

    private void BarPanel_MouseDown(object sender, MouseEventArgs e)
    {
        if (this.GetDisplayMode() == ResourceTables.IntAt(4))
        {
            if ((int)e.Button == ResourceTables.IntAt(186))
            {
                // One button steps forward and wraps from the last preset to 0; the other steps
                // back and wraps from 0 to the last. Any other button keeps the index but still
                // reapplies and raises the current preset.
                if (this.presetIndex == this.presetValues.Count - 1)
                {
                    this.presetIndex = 0;
                }
                else
                {
                    this.presetIndex++;
                }
            }
            else if ((int)e.Button == ResourceTables.IntAt(328))
            {
                if (presetIndex == 0)
                {
                    presetIndex = presetValues.Count - 1;
                }
                else
                {
                    presetIndex--;
                }
            }

            // presetValues must be non-empty, because it is indexed whatever button was pressed.
            SetValue(presetValues[presetIndex]);
            barPanel.BackgroundImage = (ValueFormatter.e(GetValue()));
            RaiseValueChanged();
        }
        else
        {
            // Starts a drag; the marker takes e.X without clamping until a move or release clamps
            // it.
            barPanel.BackgroundImage = null;
            isDragging = true;
            markerPosition = e.X;
            Refresh();
        }
    }

    private void BarPanel_MouseUp(object sender, MouseEventArgs e)
    {
        isDragging = false;
        if (GetDisplayMode() != ResourceTables.IntAt(4))
        {
            // Clamps to 0..Width, so releasing past the right edge of a 200-pixel panel gives
            // marker 200 and value DoubleAt(6).
            markerPosition = Math.Min(Math.Max(e.X, 0), barPanel.Width);
        }

        // The handlers are attached only to barPanel, so sender is that panel.
        Panel panel = sender as Panel;
        if ((!(GetDisplayMode() == ResourceTables.IntAt(4))))
        {
            SetValue(markerPosition * ResourceTables.DoubleAt(6) / panel.Width);
            Refresh();
            RaiseValueChanged();
        }
    }

    private void BarPanel_MouseMove(object sender, MouseEventArgs e)
    {
        if (!isDragging || (GetDisplayMode() == ResourceTables.IntAt(4)))
        {
            return;
        }
        Panel panel = sender as Panel;
        SetValue(markerPosition * ResourceTables.DoubleAt(6) / panel.Width);
        // While dragging, the marker is clamped to 0..Width-1.
        if (e.X < 0)
        {
            this.markerPosition = 0;
        }
        else if (e.X > (panel.Width - 1))
        {
            markerPosition = (panel.Width - 1);
        }
        else
        {
            markerPosition = e.X;
        }
        Refresh();
    }

    private void BarPanel_Paint(object sender, PaintEventArgs e)
    {
        if (GetDisplayMode() != ResourceTables.IntAt(4))
        {
            Panel panel = sender as Panel;
            Brush darkRed = Brushes.DarkRed;
            // The colour of the right-hand part depends on the value: below DoubleAt(4) it is dark
            // green, from DoubleAt(4) up to DoubleAt(5) it is dark orange, and otherwise it is
            // dark red.
            if (GetValue() < ResourceTables.DoubleAt(4))
            {
                darkRed = Brushes.DarkGreen;
            }
            else if (GetValue() >= ResourceTables.DoubleAt(4) && GetValue() < ResourceTables.DoubleAt(5))
            {
                darkRed = Brushes.DarkOrange;
            }
            Rectangle rect = new Rectangle(0, 0, this.markerPosition, panel.Height);
            Rectangle rectangle3 = new Rectangle(this.markerPosition, 0, panel.Width - this.markerPosition, panel.Height);
            e.Graphics.FillRectangle(Brushes.White, rect);
            e.Graphics.FillRectangle(darkRed, rectangle3);
            // While the mouse is over the panel, a 1-pixel black line is drawn at the marker. At
            // or above the upper clamp bound, the line moves inward to Width − IntAt(18) so that
            // it stays visible.
            if (isHovering)
            {
                var rect3 = new Rectangle(markerPosition, 0, 1, panel.Height);
                darkRed = Brushes.Black;
                if (GetValue() >= ResourceTables.DoubleAt(6))
                {
                    rect3 = new Rectangle((panel.Width - ResourceTables.IntAt(18)), 0, 1, panel.Height);
                }
                e.Graphics.FillRectangle(darkRed, rect3);
            }
        }
    }

    private void BarPanel_MouseEnter(object sender, EventArgs e)
    {
        this.isHovering = true;
        Refresh();
    }

    private void BarPanel_MouseLeave(object sender, EventArgs e)
    {
        isHovering = false;
        Refresh();
    }

    protected override void Dispose(bool disposing)
    {
        // toolTip was created with components as its container, so disposing components also
        // disposes toolTip; barPanel is in Controls and is handled by the base class.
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
    /// Creates the panel and the tooltip, sets their size and delays, and connects the six mouse
    /// and paint handlers to barPanel only.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        barPanel = new System.Windows.Forms.Panel();
        toolTip = new System.Windows.Forms.ToolTip(components);
        SuspendLayout();
        barPanel.BackColor = System.Drawing.Color.White;
        barPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        barPanel.Dock = DockStyle.Fill;
        barPanel.Location = new System.Drawing.Point(0, 0);
        barPanel.Name = "";
        barPanel.Size = new System.Drawing.Size(ResourceTables.IntAt(85), ResourceTables.IntAt(23));
        barPanel.TabIndex = 1;
        barPanel.MouseLeave += new System.EventHandler(this.BarPanel_MouseLeave);
        barPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.BarPanel_Paint);
        barPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BarPanel_MouseMove);
        barPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BarPanel_MouseDown);
        barPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BarPanel_MouseUp);
        barPanel.MouseEnter += new System.EventHandler(this.BarPanel_MouseEnter);
        toolTip.AutoPopDelay = ResourceTables.IntAt(312);
        toolTip.InitialDelay = ResourceTables.IntAt(313);
        toolTip.ReshowDelay = ResourceTables.IntAt(57);
        AutoScaleDimensions = new System.Drawing.SizeF(ResourceTables.FloatAt(2), ResourceTables.FloatAt(3));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.Color.White;
        Controls.Add(barPanel);
        DoubleBuffered = true;
        Name = ("BrightnessControlV4");
        Size = new System.Drawing.Size(ResourceTables.IntAt(85), ResourceTables.IntAt(23));
        ResumeLayout(false);
    }
}
