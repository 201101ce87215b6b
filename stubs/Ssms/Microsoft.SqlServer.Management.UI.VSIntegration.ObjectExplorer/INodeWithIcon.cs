// Stands in for Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeWithIcon
// (SqlWorkbench.Interfaces.dll): an Object Explorer node that draws its own icons.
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
