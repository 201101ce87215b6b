/// <summary>
/// A value tuple of 2 items read through First(), Second(), ...
/// </summary>
public class Ring<T1, T2> : Couple<T1, T2>
{
    public Ring(T1 item1, T2 item2) : base(item1, item2) { }
}
