/// <summary>
/// The host and the active document as the CRUD generator reaches them.
/// </summary>
internal static class GeneratorController
{
	internal static C10Host Host => C10Host.Current;

	internal static ActiveDocumentProvider Documents => ActiveDocumentProvider.Instance;
}
