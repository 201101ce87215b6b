/// <summary>The rest of ToggleImageControl: after a zoom change the tooltip tells the text and the zoom.</summary>
internal sealed partial class ToggleImageControl
{
    private void f()
    {
        toolTip.SetToolTip(pictureBox, string.Concat(toolTipText, " (", ((int)(zoomLevel * 100.0)).ToString(), "%)"));
    }
}
