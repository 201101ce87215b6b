/// <summary>
/// Mutable holder pairing a byte total with an item count, unvalidated.
/// </summary>
public class Metrics
{
	public long TotalBytes;

	public int ItemCount;
}
