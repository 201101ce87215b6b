// Stand-in for SSMS's Microsoft.SqlServer.Management.SqlStudio.Explorer.SupportedServerCollection (its assembly
// holds the Object Explorer internals the add-in reaches by reflection, below).
namespace Microsoft.SqlServer.Management.SqlStudio.Explorer
{
    public class SupportedServerCollection
    {
    }
}
