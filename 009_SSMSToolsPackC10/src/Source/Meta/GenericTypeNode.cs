// A named type definition of the type-name model (the base of FlaggedEntry).
internal class GenericTypeNode : TypeNode
{
	public GenericTypeNode(string name)
		: base(name)
	{
	}
}
