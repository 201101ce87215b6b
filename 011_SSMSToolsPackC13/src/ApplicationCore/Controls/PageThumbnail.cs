/// <summary>The rest of PageThumbnail: the detail page (1 to 3) the tile shows.</summary>
internal sealed partial class PageThumbnail
{
    private int _page = 1;

    internal int GetPage()
    {
        return this._page;
    }

    private void SetPage(int value)
    {
        this._page = value;
        this.Invalidate();
    }
}
