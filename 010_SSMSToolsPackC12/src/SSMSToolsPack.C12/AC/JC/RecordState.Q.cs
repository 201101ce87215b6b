/// <summary>
/// Holds a ThumbnailControl, a ratio and a title behind paired get and set methods; each setter
/// overwrites its field without checks, so null or any double is stored as given.
/// </summary>
internal sealed class RecordState
{
	private ThumbnailControl page;

	private double ratio;

	private string title;

	internal ThumbnailControl GetPage()
	{
		return this.page;
	}

	internal void SetPage(ThumbnailControl v)
	{
		this.page = v;
	}

	internal double GetRatio()
	{
		return this.ratio;
	}

	internal void SetRatio(double v)
	{
		this.ratio = v;
	}

	internal string GetTitle()
	{
		return this.title;
	}

	internal void SetTitle(string v)
	{
		this.title = v;
	}
}
