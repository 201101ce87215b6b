// The scope (assembly or declaring type) a TypeNode's full name is qualified with.
internal sealed class NameBox
{
	private readonly string name;

	public NameBox(string name)
	{
		this.name = name;
	}

	public string GetName()
	{
		return name;
	}
}
