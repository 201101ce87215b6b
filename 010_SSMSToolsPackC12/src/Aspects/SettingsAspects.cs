using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class SettingsAspects
{
    internal static readonly OnMethodBoundaryAspect SettingsApplyAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect SettingsCreateAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect SettingsInitAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect SettingsLoadAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect SettingsReadAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect SettingsStoreAspect = new OnMethodBoundaryAspect();
    internal static readonly OnMethodBoundaryAspect SettingsValidateAspect = new OnMethodBoundaryAspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Reset()
    {
    }
}
