using System.Collections.Generic;

/// <summary>
/// The other half of <see cref="ImageViewer"/>: the levels a click steps through.
/// </summary>
internal sealed partial class SelmeTroImageViewer
{
	private void h()
	{
		this.zoomLevels = new List<double> { 0.0, 0.25, 0.5, 0.75, 1.0 };
		this.zoomIndex = 0;
		this.SetZoom(this.zoomLevels[this.zoomIndex]);
	}
}
