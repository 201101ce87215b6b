// Stands in for Microsoft.VisualStudio.PlatformUI.Shell.ViewGroup (a tab group): its children in order and the selected one.
using System.Collections.Generic;

namespace Microsoft.VisualStudio.PlatformUI.Shell
{
    public class ViewGroup : ViewElement
    {
        public List<ViewElement> Children { get; } = new List<ViewElement>();

        public IList<ViewElement> VisibleChildren => Children;

        public ViewElement SelectedElement { get; set; }

        public void Add(ViewElement element)
        {
            element.Parent = this;
            Children.Add(element);
        }
    }
}
