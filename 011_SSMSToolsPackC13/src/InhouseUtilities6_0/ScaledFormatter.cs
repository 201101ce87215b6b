using System;
using System.Drawing;

/// <summary>The rest of ScaledFormatter: the zoom slider's tooltip text and its picture for a zoom level.</summary>
internal sealed partial class ScaledFormatter
{
    internal static string a(double zoom)
    {
        return string.Concat("Zoom ", Convert.ToInt32(zoom * 100.0).ToString(), "%");
    }

    /// <summary>A bar as wide as the zoom level (a blank strip with the filled part).</summary>
    internal static Bitmap e(double zoom)
    {
        Bitmap bitmap = new Bitmap(100, 8);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.Clear(Color.White);
            graphics.FillRectangle(Brushes.SteelBlue, 0, 0, Convert.ToInt32(zoom * 100.0), 8);
        }
        return bitmap;
    }
}
