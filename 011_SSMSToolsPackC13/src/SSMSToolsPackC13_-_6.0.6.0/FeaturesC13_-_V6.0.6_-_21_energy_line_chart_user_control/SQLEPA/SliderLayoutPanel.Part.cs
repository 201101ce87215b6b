using System;

/// <summary>
/// The rest of C13SliderLayoutPanel: the slider's ratio sets the zoom of every tile (<c>akc</c>), its step the detail page
/// the tiles show (<c>akb</c>).
/// </summary>
internal sealed partial class C13SliderLayoutPanel
{
    private static readonly Action<PageThumbnail, double> akc = (tile, ratio) => tile.SetZoomAndPage(ratio, tile.GetPage());

    private static readonly Action<PageThumbnail, double> akb = (tile, step) => tile.SetZoomAndPage(tile.GetZoom(), Math.Max(1, Math.Min(3, (int)Math.Round(step * 3.0))));

    private void i(double ratio, Action<PageThumbnail, double> apply)
    {
        tiles.ForEach(tile => apply(tile, ratio));
        Refresh();
    }

    private void k(double step, Action<PageThumbnail, double> apply)
    {
        tiles.ForEach(tile => apply(tile, step));
        Refresh();
    }
}
