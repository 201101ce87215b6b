// The module a FlaggedEntry's type was read from.
using System.Reflection;

internal sealed class MetadataReader
{
	public Module Module;
}
