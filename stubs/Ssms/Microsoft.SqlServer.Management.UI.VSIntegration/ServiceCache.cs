// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.ServiceCache (SqlWorkbench.Interfaces.dll):
// the shell's services as SSMS hands them to add-ins. The host stand-in fills them when it starts.
using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    public static class ServiceCache
    {
        public static IServiceProvider ServiceProvider { get; set; }

        public static IScriptFactory ScriptFactory { get; set; }

        public static IWin32Window MainShellWindow { get; set; }

        public static IVsMonitorSelection VSMonitorSelection { get; set; }
    }
}
