// Stands in for SSMS's Microsoft.SqlServer.Management.RegisteredServers.RegisteredServersToolWindow
// (RegisteredServersUI.dll): the Registered Servers tool window; the code only reads its type GUID, which is
// the window's ObjectKind.
using System.Runtime.InteropServices;

namespace Microsoft.SqlServer.Management.RegisteredServers
{
    [Guid("E3B9F9D0-7B1F-4F4B-A5A8-1E6D6E9C2F41")]
    public class RegisteredServersToolWindow
    {
    }
}
