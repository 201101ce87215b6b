// Stands in for SSMS's RegisteredServersToolWindow (SqlWorkbench registered servers UI, not in SMO); the add-in only reads its GUID.
using System.Runtime.InteropServices;

namespace Microsoft.SqlServer.Management.RegisteredServers
{
    [Guid("E4DB3FD2-E8CC-4F8C-8D1F-6E2E2F7E3A11")]
    public class RegisteredServersToolWindow : System.Windows.Forms.UserControl
    {
    }
}
