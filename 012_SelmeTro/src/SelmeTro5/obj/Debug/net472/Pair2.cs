/// <summary>
/// A pair of values (a file and one of its lines).
/// </summary>
internal sealed class Pair2<A, B>
{
	private readonly A first;
	private readonly B second;

	public Pair2(A first, B second)
	{
		this.first = first;
		this.second = second;
	}

	public A First() => first;

	public B Second() => second;
}
