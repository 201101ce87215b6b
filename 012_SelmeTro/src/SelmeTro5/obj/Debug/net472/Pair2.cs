/// <summary>
/// A pair of values (a file and one of its lines).
/// </summary>
internal sealed class Pair2<A, B> : Couple<A, B>
{
	public Pair2(A first, B second) : base(first, second) { }
}
