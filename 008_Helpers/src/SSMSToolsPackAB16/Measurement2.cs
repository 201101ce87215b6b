/// <summary>
/// Holds an elapsed count and an attempt count as public fields, with no logic.
/// </summary>
public class Measurement2
{
    public long Elapsed;
    public int Attempts;
}
