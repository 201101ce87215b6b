using System.Drawing;

/// <summary>
/// The other half of <see cref="ValueFormatter"/>: a value from 0 to 1 shown as a level (low, medium, high by the
/// same thresholds the viewer colours with): its picture and its text.
/// </summary>
internal sealed partial class ValueFormatter
{
	private static Brush LevelBrush(double value)
	{
		if (value < EmbeddedDataReader.GetDouble(6))
		{
			return Brushes.DarkGreen;
		}
		return value < EmbeddedDataReader.GetDouble(3) ? Brushes.DarkOrange : Brushes.DarkRed;
	}

	// The level's picture: a bar filled to the value in the level's colour.
	internal static Image e(double value)
	{
		Bitmap bitmap = new Bitmap(100, 16);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.Clear(Color.White);
			graphics.FillRectangle(LevelBrush(value), 0, 0, (int)(value * 100), 16);
		}
		return bitmap;
	}

	// The level's text.
	internal static string a(double value)
	{
		string level = value < EmbeddedDataReader.GetDouble(6) ? "Low" : value < EmbeddedDataReader.GetDouble(3) ? "Medium" : "High";
		return level + " (" + FormatValue(value) + ")";
	}
}
