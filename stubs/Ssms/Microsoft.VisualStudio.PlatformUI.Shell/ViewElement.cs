// Stands in for Visual Studio's Microsoft.VisualStudio.PlatformUI.Shell.ViewElement
// (Microsoft.VisualStudio.Shell.ViewManager.dll): an element of a tab group, in its parent's order.
using System.Collections.Generic;

namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class ViewElement
    {
        public List<ViewElement> Siblings { get; set; }
    }
}
