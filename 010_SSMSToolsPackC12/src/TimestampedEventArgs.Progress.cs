/// <summary>
/// Draws the thumbnail's score as the width of its progress bar, in the score's colour.
/// </summary>
internal sealed partial class ThumbnailControl
{
    private void q(int precision)
    {
        progressPanel.Width = (int)(contentPanel.Width * System.Math.Max(0.0, System.Math.Min(1.0, GetScore())));
        progressPanel.BackColor = GetScoreColor();
        progressPanel.Tag = precision;
    }
}
