using System.Drawing;

/// <summary>
/// The other half of <see cref="ZoomPreviewControl"/>: the preview shows the zoom as a bar.
/// </summary>
sealed partial class ZoomPreviewControl {
    void f() {
        previewPanel.BackgroundImage = ValueFormatter.e(GetZoom());
        previewPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        previewPanel.Invalidate();
    }
}
