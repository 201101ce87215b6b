using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The other half of <see cref="ScreenCaptureExporter"/>: the picture of the whole screen, or of the active query
/// window (null when the active window is no query window).
/// </summary>
public partial class ScreenCaptureExporter
{
	private Bitmap CaptureImage(bool fullCapture)
	{
		if (fullCapture)
		{
			Rectangle bounds = Screen.PrimaryScreen.Bounds;
			Bitmap screen = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics graphics = Graphics.FromImage(screen))
			{
				graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
			}
			return screen;
		}
		Control window = b.DteFeature.ActiveQueryControl;
		if (window == null || window.Width <= 0 || window.Height <= 0)
		{
			return null;
		}
		Bitmap image = new Bitmap(window.Width, window.Height);
		window.DrawToBitmap(image, new Rectangle(Point.Empty, window.Size));
		return image;
	}
}
