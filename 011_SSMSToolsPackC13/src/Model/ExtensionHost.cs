/// <summary>The base of the plan analysis' rule collector: the assembly whose rules it finds.</summary>
internal abstract class ExtensionHost
{
}
