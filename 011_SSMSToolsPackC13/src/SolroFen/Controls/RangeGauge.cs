/*
 * Draws a reading on a bar: the reading converted to C13Tally<double> gives the bounds, with
 * Primary as the minimum and Secondary as the maximum. Dot marks Counts and BaseRoof marks the
 * reading's Secondary, and both are scaled onto Line the same way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shows a reading on a bar between a lower and an upper bound
/// </summary>
public partial class RangeGauge : UserControl
{
    public RangeGauge()
    {
        InitializeComponent();
        this.Dock = DockStyle.Fill;
    }

    public void ApplyReading(NumericMeasurement reading)
    {
        C13Tally<double> range = reading;

        Line.BackColor = Color.FromArgb(TableAccessor.IntAt(494));
        Label1.Text = "Minimum: " + range.Primary.ToString("N2");
        Label4.Text = "Maximum: " + range.Secondary.ToString("N2");
        Label4.Left = View.Width - Label4.Width - 7;
        Label5.Text = "Current: " + reading.Counts.ToString("N2");
        Label2.Text = "Primary: " + reading.Primary.ToString("N2");
        Label3.Text = "Reserved: " + reading.Reserved.ToString("N2");
        Label6.Text = "Secondary: " + reading.Secondary.ToString("N2");

        // For example, bounds 10 and 30 with Counts 20 give 0.5; with Line.Width 517,
        // Convert.ToInt32(258.5) rounds to the even 258, so Dot.Left is 42 + 258 = 300.
        double position = (reading.Counts - range.Primary) / (range.Secondary - range.Primary);
        // Equal bounds divide by zero and give NaN or Infinity, so the marker then sits at the
        // start of Line.
        if (double.IsNaN(position) || double.IsInfinity(position))
        {
            position = 0;
        }
        Dot.Left = Line.Left + Convert.ToInt32(position * Line.Width);
        if (position > 1)
        {
            Dot.Left -= Line.Left;
        }
        // Puts the label to the left of the marker when it would otherwise run past the view's
        // right edge.
        if (Dot.Left > View.Width - Label5.Width)
        {
            Label5.Left = Dot.Left - Label5.Width;
        }
        else
        {
            Label5.Left = Dot.Right;
        }

        double secondaryPosition = (reading.Secondary - range.Primary) / (range.Secondary - range.Primary);
        if (double.IsNaN(secondaryPosition) || double.IsInfinity(secondaryPosition))
        {
            secondaryPosition = 0;
        }
        BaseRoof.Left = Line.Left + Convert.ToInt32(secondaryPosition * Line.Width);
        if (secondaryPosition > 1)
        {
            BaseRoof.Left -= Line.Left;
        }
        if (BaseRoof.Left > View.Width - Label6.Width)
        {
            Label6.Left = BaseRoof.Left - Label6.Width;
        }
        else
        {
            Label6.Left = BaseRoof.Right;
        }
    }
}
