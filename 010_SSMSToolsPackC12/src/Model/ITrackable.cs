/// <summary>
/// Marks the Object Explorer nodes the custom folders put in (so they are found and removed again).
/// </summary>
public interface ITrackable
{
}
