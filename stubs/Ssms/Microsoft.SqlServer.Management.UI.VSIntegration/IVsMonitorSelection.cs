// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.IVsMonitorSelection (SqlWorkbench.Interfaces):
// the shell's selection monitor in the shape SSMS's managed wrapper gives it (advise returns the cookie).
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.SqlServer.Management.UI.VSIntegration
{
    public interface IVsMonitorSelection
    {
        uint AdviseSelectionEvents(IVsSelectionEvents sink);

        int UnadviseSelectionEvents(uint cookie);

        int GetCurrentElementValue(uint elementid, out object value);
    }
}
