using System;

/// <summary>The rest of ImageViewer: it starts at the preset zoom level chosen by default.</summary>
internal sealed partial class ImageViewer
{
    private void h()
    {
        this.SetZoom(this.presetZooms[this.presetIndex]);
        this.sliderPosition = Convert.ToInt32((double)this.slider.Width * this.GetZoom());
    }
}
