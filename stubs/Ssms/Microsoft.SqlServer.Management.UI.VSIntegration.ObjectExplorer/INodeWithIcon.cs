// Stands in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeWithIcon
// (SqlWorkbench.Interfaces.dll): a tree node that draws its own icon.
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
