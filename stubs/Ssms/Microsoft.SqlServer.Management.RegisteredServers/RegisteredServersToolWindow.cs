// Stands in for Microsoft.SqlServer.Management.RegisteredServers.RegisteredServersToolWindow (SSMS's RegisteredServersUI.dll): only the members the program calls.

namespace Microsoft.SqlServer.Management.RegisteredServers
{
    public class RegisteredServersToolWindow : System.Windows.Forms.UserControl
    {
    }
}
