// Stand-in for Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache (SSMS's static access to its shell
// services). Three files import the namespace; none of them calls a member.
namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    public static class ServiceCache
    {
    }
}
