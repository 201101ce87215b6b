/// <summary>
/// A value tuple of 2 items read through First(), Second(), ...
/// </summary>
public class Twin<T1, T2> : Couple<T1, T2>
{
    public Twin(T1 item1, T2 item2) : base(item1, item2) { }
}
