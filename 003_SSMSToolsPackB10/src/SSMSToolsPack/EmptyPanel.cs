/// <summary>
/// Class with no state, whose constructor does nothing.
/// </summary>
public class EmptyPanel
{
	#region Constructor

	public EmptyPanel()
	{
	}

	#endregion
}
