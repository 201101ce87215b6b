using EnvDTE80;

/// <summary>
/// The DTE, as the Find-in-Object-Explorer gate reaches it.
/// </summary>
internal static class SelmeTroDteHost
{
    public static DTE2 Dte => SelmeTroHost.Current?.Dte;
}
