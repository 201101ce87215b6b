// Stands in for SSMS's IFilterStorage (Object Explorer node filters); the add-in only looks it up as a service.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface IFilterStorage
    {
    }
}
