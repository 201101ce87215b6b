/// <summary>
/// A pair (a file name and its text).
/// </summary>
public class Bond<T1, T2>
{
    private readonly T1 first;

    private readonly T2 second;

    public Bond(T1 first, T2 second)
    {
        this.first = first;
        this.second = second;
    }

    public T1 GetFirst()
    {
        return first;
    }

    public T2 GetSecond()
    {
        return second;
    }
}
