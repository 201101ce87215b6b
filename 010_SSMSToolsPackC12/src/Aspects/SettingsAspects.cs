using PostSharp.Aspects;

/// <summary>
/// The aspects PostSharp wove into the methods that name them (one instance each, created once).
/// </summary>
internal static class SettingsAspects
{
    internal static readonly OnMethodBoundaryAspect SettingsApplyAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect SettingsCreateAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect SettingsInitAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect SettingsLoadAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect SettingsReadAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect SettingsStoreAspect = new C12Aspect();
    internal static readonly OnMethodBoundaryAspect SettingsValidateAspect = new C12Aspect();

    /// <summary>Touches the class so its aspects exist before the first woven call.</summary>
    internal static void Reset()
    {
    }
}
