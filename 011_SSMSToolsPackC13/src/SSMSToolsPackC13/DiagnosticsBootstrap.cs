/*
 * Declares an empty class with no members, state or behavior.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.PlatformUI.Shell;
using Microsoft.VisualStudio.Shell.Interop;

internal sealed class DiagnosticsBootstrap
{
}
