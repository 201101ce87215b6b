/// <summary>
/// Base of the execution plan analyzer's rule registry; its assembly is the one searched for rules.
/// </summary>
internal abstract class ExtensionBase {
}
