/// <summary>
/// A pair (a file name and its text).
/// </summary>
public class Bond<T1, T2> : Couple<T1, T2>
{
    public Bond(T1 first, T2 second) : base(first, second) { }

    public T1 GetFirst()
    {
        return First();
    }

    public T2 GetSecond()
    {
        return Second();
    }
}
