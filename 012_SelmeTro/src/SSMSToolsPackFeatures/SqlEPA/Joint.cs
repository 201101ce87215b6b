/// <summary>
/// A pair of values (a plan statement and its warnings).
/// </summary>
internal sealed class Joint<A, B> : Couple<A, B>
{
    public Joint(A first, B second) : base(first, second) { }
}
