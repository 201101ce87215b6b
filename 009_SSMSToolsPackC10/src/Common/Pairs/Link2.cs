/// <summary>
/// A pair (a control and the data it shows).
/// </summary>
public class Link<T1, T2> : Bond<T1, T2>
{
    public Link(T1 first, T2 second) : base(first, second) { }
}
