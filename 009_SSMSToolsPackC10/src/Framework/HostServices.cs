using EnvDTE80;

/// <summary>
/// The host's services as the results-grid context menu reaches them.
/// </summary>
internal static class HostServices
{
	internal static DTE2 Dte => C10Host.Current.Dte;

	internal static ActiveDocumentProvider WindowService => ActiveDocumentProvider.Instance;
}
