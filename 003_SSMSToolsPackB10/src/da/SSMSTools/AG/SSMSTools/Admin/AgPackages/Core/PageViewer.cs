/// <summary>
/// Pairs a long elapsed-time total with an int hit count.
/// </summary>
public class CounterPair
{
    public long Elapsed;
    public int Hits;
}
