// Stands in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache (SqlWorkbench.Interfaces.dll):
// SSMS's services: the service provider and the script factory (query windows and their connections); the
// host stand-in sets them.
using System;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    public static class ServiceCache
    {
        public static IServiceProvider ServiceProvider { get; set; }

        public static IScriptFactory ScriptFactory { get; set; }
    }
}
