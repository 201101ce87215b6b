/// <summary>
/// A pair of values (a plan statement and its warnings).
/// </summary>
internal sealed class Joint<A, B>
{
    private readonly A first;
    private readonly B second;

    public Joint(A first, B second)
    {
        this.first = first;
        this.second = second;
    }

    public A First() => first;

    public B Second() => second;
}
