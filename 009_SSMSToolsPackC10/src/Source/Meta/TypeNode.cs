// The base of the obfuscator runtime's type-name model (a node per element type, decorated by pointer, by-ref,
// array and generic-instance nodes that append their suffix to the wrapped name).
using System.Text;

internal abstract class TypeNode
{
	private string name;

	private NameBox scope;

	protected TypeNode()
	{
	}

	protected TypeNode(string name)
	{
		this.name = name;
	}

	public virtual int Kind => 0;

	public virtual string Name => name;

	public virtual string FullName => Scope == null ? Name : Name + StringDecryptor.DecryptString("", 58098) + Scope.GetName();

	public virtual NameBox Scope
	{
		get
		{
			return scope;
		}
		set
		{
			scope = value;
		}
	}

	public virtual bool IsMethodContext => false;

	public virtual bool IsSentinel => false;

	public virtual bool IsGenericParameter => false;

	public virtual bool IsGenericInstance => false;

	public virtual bool IsByRef => false;

	public virtual bool IsPointer => false;

	public virtual bool IsArray => false;

	protected static string FormatChildren(TypeNode[] children)
	{
		StringBuilder builder = new StringBuilder(StringDecryptor.DecryptString("", 58602));
		for (int i = 0; i < children.Length; i++)
		{
			if (i > 0)
			{
				builder.Append(StringDecryptor.DecryptString("", 62514));
			}
			builder.Append(children[i].FullName);
		}
		return builder.Append(StringDecryptor.DecryptString("", 58508)).ToString();
	}
}
