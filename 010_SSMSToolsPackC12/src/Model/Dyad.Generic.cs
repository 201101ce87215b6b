/// <summary>
/// A value tuple of 2 items read through First(), Second(), ...
/// </summary>
public class Dyad<T1, T2>
{
    private readonly T1 item1;
    private readonly T2 item2;

    public Dyad(T1 item1, T2 item2)
    {
        this.item1 = item1;
        this.item2 = item2;
    }

    public T1 First()
    {
        return item1;
    }

    public T2 Second()
    {
        return item2;
    }
}
