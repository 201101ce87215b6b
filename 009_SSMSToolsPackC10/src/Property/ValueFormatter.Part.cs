using System.Drawing;

/// <summary>The rest of ValueFormatter: a value (0..1) as a threshold text and as a filled bar image.</summary>
sealed partial class ValueFormatter {
	internal static string a(double value) {
		return "Threshold: " + FormatScaled(value);
	}

	internal static Image e(double value) {
		Bitmap bar = new Bitmap(100, 8);
		using (Graphics graphics = Graphics.FromImage(bar)) {
			graphics.Clear(Color.White);
			graphics.FillRectangle(Brushes.SteelBlue, 0, 0, (int)(value * bar.Width), bar.Height);
		}
		return bar;
	}
}
