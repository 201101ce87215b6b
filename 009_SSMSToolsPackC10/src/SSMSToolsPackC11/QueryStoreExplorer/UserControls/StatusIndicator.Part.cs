using System;

/// <summary>The rest of StatusIndicator: the plan image sized by the zoom level.</summary>
sealed partial class StatusIndicator
{
    private void SetImageScale()
    {
        if (this.pbQueryPlanImage.Image == null)
        {
            return;
        }
        this.pbQueryPlanImage.Width = Convert.ToInt32(this.pbQueryPlanImage.Image.Width * this._zoomLevel);
        this.pbQueryPlanImage.Height = Convert.ToInt32(this.pbQueryPlanImage.Image.Height * this._zoomLevel);
    }
}
