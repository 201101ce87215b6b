// A member of a FlaggedEntry's type (its name and the node of its type).
internal sealed class MemberEntry
{
	public string Name;

	public TypeNode Type;
}
