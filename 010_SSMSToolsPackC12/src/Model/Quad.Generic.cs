/// <summary>
/// A value tuple of 4 items read through First(), Second(), ...
/// </summary>
public class Quad<T1, T2, T3, T4>
{
    private readonly T1 item1;
    private readonly T2 item2;
    private readonly T3 item3;
    private readonly T4 item4;

    public Quad(T1 item1, T2 item2, T3 item3, T4 item4)
    {
        this.item1 = item1;
        this.item2 = item2;
        this.item3 = item3;
        this.item4 = item4;
    }

    public T1 First()
    {
        return item1;
    }

    public T2 Second()
    {
        return item2;
    }

    public T3 Third()
    {
        return item3;
    }

    public T4 Fourth()
    {
        return item4;
    }
}
