/// <summary>
/// A method binding kept by <see cref="EntryCache"/>: <c>c</c> is set when the binding holds only for the
/// declaring type it was made for, so the cache keeps it per declaring type.
/// </summary>
internal sealed class CachedBinding
{
	internal bool c;

	public CachedBinding(bool perDeclaringType)
	{
		c = perDeclaringType;
	}
}
