using System;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// The cost scale of the plan analyzer's slider (mode 3): a value 0..1 as a percentage, and the scale's
/// background (green to orange to red, as the warnings are coloured).
/// </summary>
internal sealed partial class ScaleFormatter
{
    internal static string a(double value)
    {
        return "Cost: " + Math.Round(value * 100.0).ToString() + " %";
    }

    internal static Image e(double value)
    {
        Bitmap image = new Bitmap(100, 8);
        using (Graphics graphics = Graphics.FromImage(image))
        using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, 100, 8), Color.Green, Color.Red, 0f))
        {
            brush.InterpolationColors = new ColorBlend { Colors = new[] { Color.Green, Color.Orange, Color.Red }, Positions = new[] { 0f, 0.5f, 1f } };
            graphics.FillRectangle(brush, 0, 0, 100, 8);
            graphics.DrawLine(Pens.Black, (int)(value * 99), 0, (int)(value * 99), 7);
        }
        return image;
    }
}
