// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.ViewGroup: a group of document tabs, the visible ones in
// their order and the selected one.
using System.Collections.Generic;

namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class ViewGroup : ViewElement
    {
        public List<ViewElement> VisibleChildren { get; } = new List<ViewElement>();

        public ViewElement SelectedElement { get; set; }
    }
}
