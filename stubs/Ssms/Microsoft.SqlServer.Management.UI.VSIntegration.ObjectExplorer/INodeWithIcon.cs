// Stands in for SSMS's INodeWithIcon (Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer).
using System.Drawing;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface INodeWithIcon
    {
        Icon Icon { get; }

        Icon SelectedIcon { get; }

        int State { get; }
    }
}
