/// <summary>
/// The other half of <see cref="PageThumbnail"/>: the display index (the overview's mode) and the level picture it shows.
/// </summary>
internal sealed partial class SelmeTroPageThumbnail
{
  private int displayIndex;

  internal int GetIndex()
  {
    return this.displayIndex;
  }

  private void SetIndex(int value)
  {
    this.displayIndex = value;
    this.imageBox.Image = ValueFormatter.e(this.GetScore());
  }
}
